/*
 * Serializable collection of modal dialog references assigned in the inspector, from tile and
 * march detail panels to confirmation, alliance, hero and equipment modals. The game manager
 * reaches them through this object. For example, EquipmentChestOpened shows
 * equipmentItemsReceivedModal, and InstantDemolish closes generalModalWithConfirmation before its
 * request.
 */
using System;
using UnityEngine;

[Serializable]
public class UIModals {
    public UISprite modalOverlay;
	public UIPanel kingdomTileDetails;
    public UIPanel terrainTileDetails;
	public UIPanel monsterTileDetails;
    public UIPanel wonderForestTileDetails;
    public UIPanel wonderBuildingTileDetails;
	public UIPanel resourceGatherTileDetails;
	public UIPanel marchDetails;
	public UIPanel joinAlliancePromo;
	public UIGeneralModal generalModal;
	public UnityEngine.GameObject uiKickedFromServer;
	public UIGeneralModalWithConfirmation generalModalWithConfirmation;
    public UISecretGiftModal secretGiftModal;
    public UIScoutModal scoutModal;
    public UIManageAllianceMemberModal manageAllianceMemberModal;
    public UIFacebookModal facebookModal;
    public UIAllianceChangeUserRankModal changeAllianceUserRankModal;
	public UIHeroLevelUpModal heroLevelUpModal;
	public UIGooglePlayModal GooglePlayModal;
	public UnityEngine.GameObject noInternetConnectionModal;
	public UITroopStatsModal troopStats;
	public UIReinforceStatusModal reinforceStatusModal;
	public UILandmarkTileModal landmarkTileModal;
	public UIPanel activateVIPModal;
	public UIMonthlyChestDetails subscriptionPackModal;
	public EquipmentItemsReceivedModal equipmentItemsReceivedModal;
	public UIModalChangePresetName modalChangePresetName;
	public UIBookmarksModal bookmarksModal;
}
