/*
 * Serializable collection of references to UI script components, assigned in the inspector. It
 * covers the queue, building, quest, troop, mail, chat, alliance, store, rally, hero equipment and
 * onboarding screens. The game manager drives the interface through these references. The building
 * and research code calls uiQueue for timers and research availability, and briefly enables
 * uiCenterChildCityView to center the city view on a tile.
 */
using System;
using UnityEngine;



[Serializable]
public class UIScripts{

    /// <summary>
    /// Receives the equipment upgrade timer from SetUpgradeEquipmentTimer and the
    /// research-available state after an instant research succeeds.
    /// </summary>
    public UIQueue uiQueue;

    public UIBuildingDetails uiBuildingDetails;
    public UIBuildingRequirements uiBuildingRequirements;
    public UIConstructBuilding uiConstructBuilding;
	public UICityView uiCityView;

    public UIEmpireQuests uiEmpireQuests;
    public UIGameEventWindow uiGameEvent;
    public UIRecommendedQuests uiRecommendedQuests;
    public UIQuestDetails uiQuestDetails;

    public UITrainTroopsMenu uiTrainTroopsMenu;
	public UIHealTroopsTypeMenu uiHealTroopsTypeMenu;
	public UIHospital uiHospital;



    public QuestDisplay uiRecommendedQuest;
    public UIRecommendedQuest uiRecommendedQuestAdviser;
    public UICompose uiCompose;
    public UIMail uiMail;
	public UIItems uiItems;
	public UISecretGift uiSecretGift;
    public UIChat uiChat;
	public UIChatPreview uiChatPreview;
	public UIMembersView uiMembersView;

	public UIOnboardingHolder uiOnboardingHolder;
    public UIBarracksWindow uiBarracks;

    public UIKingdomViewTopMenu uiKingdomViewTopMenu;
	public UISelectUserAvatar uiSelectUserAvatar;
	/// <summary>
	/// HighlighBuilding's coroutine enables this component for a single CenterOn call and disables
	/// it again straight after.
	/// </summary>
	public UICenterOnChild uiCenterChildCityView;
    public UIQuestHelper uiQuestHelper;
	public UIMoreWindows uiMoreWindows;
	public UIMoreMenu uiMoreMenu;
	public UIUserMenu uiUserMenu;

	public UISendResources uiSendResources;
	public UIInbox uiInbox;
	public UIGoldMineWindow uiGoldMineWindow;
	public UICollectGold uiCollectGold;
	public UICollectGoldButton uiCollectGoldButton;
	public UIStore store;
	public UIBoostsButton boostsButton;
	public UIOptions uiOptions;
	public UIConversation uiConversation;
	public TBPinchZoom cityViewPinchZoom;


	public UIGameEventLeaderboardPrizes uiGameEventLeaderboardPrizes;
	public MapHomeIndicator uiMapHomeIndicator;
	public UIShowItems uiShowItems;
	public UIBuildingInformationOverlay buildingInformationOverlay;

	public UISelectMarchTroops uiSelectMarchTroops;
	public UIHallOfWarWindow uiHallOfWarWindow;
	public UIRally uiRally;
	public UIRallyMembersInformationOverlay rallyMembersInformationOverlay;

    public UITileBonusDisplay uiTileBonus;

	public UIFacebookInviteFriends uiFacebookInviteFriends;
	public UIDailyRewardsModal uiDailyRewardsModal;
	public UIAllianceGifts uiAllianceGifts;
    public UIAllianceGiftsNotify uiAllianceGiftsNotify;
	public UIVipScreenIndicator uiVipIndicator;
	public UIHelpRequestsView uiHelpRequestView;
	public UIHeroEquipmentWindow uiHeroEquipmentWindow;
	public UIUpgradeEquipmentOverlay uiUpgradeEquipmentOverlay;
	public UIResourcesItemsAmount uiResourcesAmount;
	public UIBuyUseItemOverlay uiBuyUserItemOverlay;
	public UISubscriptionIndicator uiSubscriptionIndicator;
	public UIHeroItems uiHeroItems;
	public UIHeroPresetItem uiHeroPresetItem;
	public UIPromoDisplay uiPromoDisplay;
	public UIConnectivityMenuButton uiConnectivityButton;
	public UIResourcesItemsAmountSpecific uiResourcesItemsAmountSpecific;


    /// <summary>
    /// The header only groups the last fields in the inspector.
    /// </summary>
    [Header("Batch")]
    public UnityEngine.GameObject PushManger;
	public UISelectPlayerSide uiSelectPlayerSide;
}
