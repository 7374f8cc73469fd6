/*
 * Exposes one alphabetical block of localization terms as read-only static string properties on
 * the shared ScriptLocalization class, from ResearchCatapult through
 * StorehouseBuildingShortDescription. Each getter passes one fixed key literal to Get and returns
 * whatever Get yields, unchanged. No fields, caching or shared state exist here, so the properties
 * can be read in any order and any number of times. For all but five properties the key is the
 * property name itself; the five exceptions swap a space or hyphen in the key for an underscore in
 * the name. The entries are ordered by the ordinal character codes of their keys.
 */
namespace I2.Loc
{
	public static partial class ScriptLocalization
	{
		/// <summary>
		/// Every property in this block has the same shape: a getter and no setter, so callers
		/// cannot assign a translation through it. A new entry should copy this shape and keep its
		/// key literal equal to its name unless the key holds characters that a C# identifier
		/// cannot.
		/// </summary>
		public static string ResearchCatapult
		{
			// The property keeps nothing between reads, so each access performs a fresh Get call.
			// A caller that stores the returned string keeps the value from that moment and does
			// not see anything Get would return later.
			get { return Get ("ResearchCatapult"); }
		}
		public static string ResearchCatapultDetails
		{
			get { return Get ("ResearchCatapultDetails"); }
		}
		/// <summary>
		/// The lookup depends only on the string literal, not on the property name. Renaming the
		/// property changes only how C# code refers to it. Editing the literal changes which term
		/// is fetched for every caller, so the literal must stay character for character as it is.
		/// </summary>
		public static string ResearchCategoryRecommenedQuest
		{
			get { return Get ("ResearchCategoryRecommenedQuest"); }
		}
		public static string ResearchCavalryAttack
		{
			get { return Get ("ResearchCavalryAttack"); }
		}
		/// <summary>
		/// The plain term and its Details term are independent keys with no link in code. A screen
		/// that shows both makes two separate Get calls, and either one can change without
		/// affecting the other.
		/// </summary>
		public static string ResearchCavalryAttackDetails
		{
			get { return Get ("ResearchCavalryAttackDetails"); }
		}
		public static string ResearchCavalryDefense
		{
			get { return Get ("ResearchCavalryDefense"); }
		}
		public static string ResearchCavalryDefenseDetails
		{
			get { return Get ("ResearchCavalryDefenseDetails"); }
		}
		public static string ResearchCompleted
		{
			get { return Get ("ResearchCompleted"); }
		}
		public static string ResearchCompletedNotificationDescription
		{
			get { return Get ("ResearchCompletedNotificationDescription"); }
		}
		/// <summary>
		/// Subtitle and TickerText are two separate keys for the same event. Code that builds a
		/// notification reads each property on its own, and nothing here checks that the two belong
		/// together.
		/// </summary>
		public static string ResearchCompletedPushNotificationSubtitle
		{
			get { return Get ("ResearchCompletedPushNotificationSubtitle"); }
		}
		public static string ResearchCompletedPushNotificationTickerText
		{
			get { return Get ("ResearchCompletedPushNotificationTickerText"); }
		}
		public static string ResearchConstruction
		{
			get { return Get ("ResearchConstruction"); }
		}
		public static string ResearchConstructionDetails
		{
			get { return Get ("ResearchConstructionDetails"); }
		}
		public static string ResearchCrossbowmen
		{
			get { return Get ("ResearchCrossbowmen"); }
		}
		public static string ResearchCrossbowmenDetails
		{
			get { return Get ("ResearchCrossbowmenDetails"); }
		}
		public static string ResearchEquipmentSkillPreset
		{
			get { return Get ("ResearchEquipmentSkillPreset"); }
		}
		/// <summary>
		/// The Bonus, Details and base variants of ResearchEquipmentSkillPreset share a prefix
		/// only. Get receives three distinct literal strings, and grouping them in one place
		/// reflects the ordinal sort, not any relation the code enforces.
		/// </summary>
		public static string ResearchEquipmentSkillPresetBonus
		{
			get { return Get ("ResearchEquipmentSkillPresetBonus"); }
		}
		public static string ResearchEquipmentSkillPresetDetails
		{
			get { return Get ("ResearchEquipmentSkillPresetDetails"); }
		}
		public static string ResearchEquipmentSlot
		{
			get { return Get ("ResearchEquipmentSlot"); }
		}
		public static string ResearchEquipmentSlotBonus
		{
			get { return Get ("ResearchEquipmentSlotBonus"); }
		}
		public static string ResearchEquipmentSlotDetails
		{
			get { return Get ("ResearchEquipmentSlotDetails"); }
		}
		public static string ResearchEquipmentSlotNotification
		{
			get { return Get ("ResearchEquipmentSlotNotification"); }
		}
		public static string ResearchFoodProduction
		{
			get { return Get ("ResearchFoodProduction"); }
		}
		public static string ResearchFoodProductionDetails
		{
			get { return Get ("ResearchFoodProductionDetails"); }
		}
		public static string ResearchGathering
		{
			get { return Get ("ResearchGathering"); }
		}
		public static string ResearchGatheringDetails
		{
			get { return Get ("ResearchGatheringDetails"); }
		}
		public static string ResearchGatheringMarchSpeed
		{
			get { return Get ("ResearchGatheringMarchSpeed"); }
		}
		public static string ResearchGatheringMarchSpeedBonus
		{
			get { return Get ("ResearchGatheringMarchSpeedBonus"); }
		}
		public static string ResearchGatheringMarchSpeedDetails
		{
			get { return Get ("ResearchGatheringMarchSpeedDetails"); }
		}
		public static string ResearchGoldGathering
		{
			get { return Get ("ResearchGoldGathering"); }
		}
		public static string ResearchGoldGatheringDetails
		{
			get { return Get ("ResearchGoldGatheringDetails"); }
		}
		public static string ResearchHeavyCavalry
		{
			get { return Get ("ResearchHeavyCavalry"); }
		}
		public static string ResearchHeavyCavalryDetails
		{
			get { return Get ("ResearchHeavyCavalryDetails"); }
		}
		/// <summary>
		/// This entry shows the ordinal ordering at work. ResearchInProgress comes before
		/// ResearchInfantryAttack because uppercase 'P' (code 0x50) sorts ahead of lowercase 'f'
		/// (code 0x66). This holds even though a case-insensitive sort would put "Infantry" first.
		/// </summary>
		public static string ResearchInProgress
		{
			get { return Get ("ResearchInProgress"); }
		}
		/// <summary>
		/// This key runs longer than its neighbours but is handled like any other: the full literal
		/// goes to Get as one string. No part of it is split or combined at run time.
		/// </summary>
		public static string ResearchInProgressSpeedUpCurrentResearch
		{
			get { return Get ("ResearchInProgressSpeedUpCurrentResearch"); }
		}
		public static string ResearchInfantryAttack
		{
			get { return Get ("ResearchInfantryAttack"); }
		}
		public static string ResearchInfantryAttackDetails
		{
			get { return Get ("ResearchInfantryAttackDetails"); }
		}
		public static string ResearchInfantryDefense
		{
			get { return Get ("ResearchInfantryDefense"); }
		}
		public static string ResearchInfantryDefenseDetails
		{
			get { return Get ("ResearchInfantryDefenseDetails"); }
		}
		public static string ResearchIronProduction
		{
			get { return Get ("ResearchIronProduction"); }
		}
		public static string ResearchIronProductionDetails
		{
			get { return Get ("ResearchIronProductionDetails"); }
		}
		public static string ResearchLongbowmen
		{
			get { return Get ("ResearchLongbowmen"); }
		}
		public static string ResearchLongbowmenDetails
		{
			get { return Get ("ResearchLongbowmenDetails"); }
		}
		public static string ResearchMarchPreset
		{
			get { return Get ("ResearchMarchPreset"); }
		}
		public static string ResearchMarchPresetBonus
		{
			get { return Get ("ResearchMarchPresetBonus"); }
		}
		public static string ResearchMarchPresetDetails
		{
			get { return Get ("ResearchMarchPresetDetails"); }
		}
		public static string ResearchMarchSlot
		{
			get { return Get ("ResearchMarchSlot"); }
		}
		public static string ResearchMarchSlotBonus
		{
			get { return Get ("ResearchMarchSlotBonus"); }
		}
		public static string ResearchMarchSlotDetails
		{
			get { return Get ("ResearchMarchSlotDetails"); }
		}
		public static string ResearchMarchSlotNotification
		{
			get { return Get ("ResearchMarchSlotNotification"); }
		}
		public static string ResearchMarchSpeed
		{
			get { return Get ("ResearchMarchSpeed"); }
		}
		public static string ResearchMarchSpeedDetails
		{
			get { return Get ("ResearchMarchSpeedDetails"); }
		}
		public static string ResearchMenu
		{
			get { return Get ("ResearchMenu"); }
		}
		public static string ResearchMonsterMarchSpeed
		{
			get { return Get ("ResearchMonsterMarchSpeed"); }
		}
		public static string ResearchMonsterMarchSpeedBonus
		{
			get { return Get ("ResearchMonsterMarchSpeedBonus"); }
		}
		public static string ResearchMonsterMarchSpeedDetails
		{
			get { return Get ("ResearchMonsterMarchSpeedDetails"); }
		}
		public static string ResearchMusketeers
		{
			get { return Get ("ResearchMusketeers"); }
		}
		public static string ResearchMusketeersDetails
		{
			get { return Get ("ResearchMusketeersDetails"); }
		}
		/// <summary>
		/// The digits in ResearchPack20Description and ResearchPack20Title are simply characters in
		/// the literal key. Nothing in this code parses them or derives any value from them.
		/// </summary>
		public static string ResearchPack20Description
		{
			get { return Get ("ResearchPack20Description"); }
		}
		public static string ResearchPack20Title
		{
			get { return Get ("ResearchPack20Title"); }
		}
		public static string ResearchPikemen
		{
			get { return Get ("ResearchPikemen"); }
		}
		public static string ResearchPikemenDetails
		{
			get { return Get ("ResearchPikemenDetails"); }
		}
		public static string ResearchQuests
		{
			get { return Get ("ResearchQuests"); }
		}
		public static string ResearchQueueIdle
		{
			get { return Get ("ResearchQueueIdle"); }
		}
		public static string ResearchRangedAttack
		{
			get { return Get ("ResearchRangedAttack"); }
		}
		public static string ResearchRangedAttackDetails
		{
			get { return Get ("ResearchRangedAttackDetails"); }
		}
		public static string ResearchRangedDefense
		{
			get { return Get ("ResearchRangedDefense"); }
		}
		public static string ResearchRangedDefenseDetails
		{
			get { return Get ("ResearchRangedDefenseDetails"); }
		}
		public static string ResearchRoyalGuard
		{
			get { return Get ("ResearchRoyalGuard"); }
		}
		public static string ResearchRoyalGuardDetails
		{
			get { return Get ("ResearchRoyalGuardDetails"); }
		}
		public static string ResearchScouting
		{
			get { return Get ("ResearchScouting"); }
		}
		public static string ResearchScoutingDescription
		{
			get { return Get ("ResearchScoutingDescription"); }
		}
		public static string ResearchScoutingDetails
		{
			get { return Get ("ResearchScoutingDetails"); }
		}
		public static string ResearchSiegeAttack
		{
			get { return Get ("ResearchSiegeAttack"); }
		}
		public static string ResearchSiegeAttackDetails
		{
			get { return Get ("ResearchSiegeAttackDetails"); }
		}
		public static string ResearchSiegeDefense
		{
			get { return Get ("ResearchSiegeDefense"); }
		}
		public static string ResearchSiegeDefenseDetails
		{
			get { return Get ("ResearchSiegeDefenseDetails"); }
		}
		public static string ResearchSpeedBonus
		{
			get { return Get ("ResearchSpeedBonus"); }
		}
		public static string ResearchStoneProduction
		{
			get { return Get ("ResearchStoneProduction"); }
		}
		public static string ResearchStoneProductionDetails
		{
			get { return Get ("ResearchStoneProductionDetails"); }
		}
		public static string ResearchTemplars
		{
			get { return Get ("ResearchTemplars"); }
		}
		public static string ResearchTemplarsDetails
		{
			get { return Get ("ResearchTemplarsDetails"); }
		}
		public static string ResearchTrainingSpeed
		{
			get { return Get ("ResearchTrainingSpeed"); }
		}
		public static string ResearchTrainingSpeedDetails
		{
			get { return Get ("ResearchTrainingSpeedDetails"); }
		}
		public static string ResearchTrebuchet
		{
			get { return Get ("ResearchTrebuchet"); }
		}
		public static string ResearchTrebuchetDetails
		{
			get { return Get ("ResearchTrebuchetDetails"); }
		}
		public static string ResearchTroopAttack
		{
			get { return Get ("ResearchTroopAttack"); }
		}
		public static string ResearchTroopAttackBonus
		{
			get { return Get ("ResearchTroopAttackBonus"); }
		}
		public static string ResearchTroopAttackDebuff
		{
			get { return Get ("ResearchTroopAttackDebuff"); }
		}
		public static string ResearchTroopAttackDebuffBonus
		{
			get { return Get ("ResearchTroopAttackDebuffBonus"); }
		}
		public static string ResearchTroopAttackDebuffDetails
		{
			get { return Get ("ResearchTroopAttackDebuffDetails"); }
		}
		public static string ResearchTroopAttackDetails
		{
			get { return Get ("ResearchTroopAttackDetails"); }
		}
		public static string ResearchTroopDefense
		{
			get { return Get ("ResearchTroopDefense"); }
		}
		public static string ResearchTroopDefenseDebuff
		{
			get { return Get ("ResearchTroopDefenseDebuff"); }
		}
		public static string ResearchTroopDefenseDebuffBonus
		{
			get { return Get ("ResearchTroopDefenseDebuffBonus"); }
		}
		public static string ResearchTroopDefenseDebuffDetails
		{
			get { return Get ("ResearchTroopDefenseDebuffDetails"); }
		}
		public static string ResearchTroopDefenseDetails
		{
			get { return Get ("ResearchTroopDefenseDetails"); }
		}
		public static string ResearchTroopHealth
		{
			get { return Get ("ResearchTroopHealth"); }
		}
		public static string ResearchTroopHealthDebuff
		{
			get { return Get ("ResearchTroopHealthDebuff"); }
		}
		public static string ResearchTroopHealthDebuffBonus
		{
			get { return Get ("ResearchTroopHealthDebuffBonus"); }
		}
		public static string ResearchTroopHealthDebuffDetails
		{
			get { return Get ("ResearchTroopHealthDebuffDetails"); }
		}
		public static string ResearchTroopHealthDetails
		{
			get { return Get ("ResearchTroopHealthDetails"); }
		}
		public static string ResearchTroopLoad
		{
			get { return Get ("ResearchTroopLoad"); }
		}
		public static string ResearchTroopLoadDetails
		{
			get { return Get ("ResearchTroopLoadDetails"); }
		}
		public static string ResearchWarElephants
		{
			get { return Get ("ResearchWarElephants"); }
		}
		public static string ResearchWarElephantsDetails
		{
			get { return Get ("ResearchWarElephantsDetails"); }
		}
		public static string ResearchWonderRallyCapacity
		{
			get { return Get ("ResearchWonderRallyCapacity"); }
		}
		public static string ResearchWonderRallyCapacityBonus
		{
			get { return Get ("ResearchWonderRallyCapacityBonus"); }
		}
		public static string ResearchWonderRallyCapacityDetails
		{
			get { return Get ("ResearchWonderRallyCapacityDetails"); }
		}
		public static string ResearchWoodProduction
		{
			get { return Get ("ResearchWoodProduction"); }
		}
		public static string ResearchWoodProductionDetails
		{
			get { return Get ("ResearchWoodProductionDetails"); }
		}
		/// <summary>
		/// Researches follows ResearchWoodProduction under the ordinal key order. After the shared
		/// prefix "Research", the lowercase 'e' (0x65) sorts after the uppercase 'W' (0x57), which
		/// moves the plural below every Research-prefixed term.
		/// </summary>
		public static string Researches
		{
			get { return Get ("Researches"); }
		}
		public static string ResetHeroPresetConfirmationDescription
		{
			get { return Get ("ResetHeroPresetConfirmationDescription"); }
		}
		public static string ResetHeroPresetItem
		{
			get { return Get ("ResetHeroPresetItem"); }
		}
		public static string ResetHeroPresetItemDescription
		{
			get { return Get ("ResetHeroPresetItemDescription"); }
		}
		public static string ResetHeroSkillTreeConfirmationDescription
		{
			get { return Get ("ResetHeroSkillTreeConfirmationDescription"); }
		}
		public static string ResetHeroSkillTreeConfirmationTitle
		{
			get { return Get ("ResetHeroSkillTreeConfirmationTitle"); }
		}
		public static string ResetHeroSkillTreeItem
		{
			get { return Get ("ResetHeroSkillTreeItem"); }
		}
		public static string ResetHeroSkillTreeItemDescription
		{
			get { return Get ("ResetHeroSkillTreeItemDescription"); }
		}
		/// <summary>
		/// Because the literal is the lookup key, its exact spelling must be kept here. Correcting
		/// it alone would make Get search for a term under a different key than before.
		/// </summary>
		public static string ResetHeroSkillTreeModalDescriptionSuccesful
		{
			get { return Get ("ResetHeroSkillTreeModalDescriptionSuccesful"); }
		}
		public static string ResetHeroSkillTreeModalTitle
		{
			get { return Get ("ResetHeroSkillTreeModalTitle"); }
		}
		public static string ResetMarchPresetConfirmationDescription
		{
			get { return Get ("ResetMarchPresetConfirmationDescription"); }
		}
		public static string ResetMarchPresetItem
		{
			get { return Get ("ResetMarchPresetItem"); }
		}
		public static string ResetMarchPresetItemDescription
		{
			get { return Get ("ResetMarchPresetItemDescription"); }
		}
		public static string ResetPassword
		{
			get { return Get ("ResetPassword"); }
		}
		public static string ResetPresetButton
		{
			get { return Get ("ResetPresetButton"); }
		}
		public static string ResourceGatheringReportTitle
		{
			get { return Get ("ResourceGatheringReportTitle"); }
		}
		public static string ResourceHelpCapacity
		{
			get { return Get ("ResourceHelpCapacity"); }
		}
		/// <summary>
		/// The numbered pack entries come in Description and Title pairs. Each member of a pair is
		/// an independent literal, so adding a fourth pack means declaring both properties, placed
		/// by ordinal key order.
		/// </summary>
		public static string ResourcePack1Description
		{
			get { return Get ("ResourcePack1Description"); }
		}
		public static string ResourcePack1Title
		{
			get { return Get ("ResourcePack1Title"); }
		}
		public static string ResourcePack2Description
		{
			get { return Get ("ResourcePack2Description"); }
		}
		public static string ResourcePack2Title
		{
			get { return Get ("ResourcePack2Title"); }
		}
		public static string ResourcePack3Description
		{
			get { return Get ("ResourcePack3Description"); }
		}
		public static string ResourcePack3Title
		{
			get { return Get ("ResourcePack3Title"); }
		}
		public static string ResourceQuantity
		{
			get { return Get ("ResourceQuantity"); }
		}
		public static string ResourceTileOwner
		{
			get { return Get ("ResourceTileOwner"); }
		}
		public static string Resources
		{
			get { return Get ("Resources"); }
		}
		public static string ResourcesDelivered
		{
			get { return Get ("ResourcesDelivered"); }
		}
		public static string ResourcesDeliveredMessage
		{
			get { return Get ("ResourcesDeliveredMessage"); }
		}
		public static string ResourcesLoad
		{
			get { return Get ("ResourcesLoad"); }
		}
		public static string ResourcesPackItem
		{
			get { return Get ("ResourcesPackItem"); }
		}
		public static string ResourcesPackItemDetails
		{
			get { return Get ("ResourcesPackItemDetails"); }
		}
		public static string ResourcesReceived
		{
			get { return Get ("ResourcesReceived"); }
		}
		public static string ResourcesReceivedMessage
		{
			get { return Get ("ResourcesReceivedMessage"); }
		}
		/// <summary>
		/// Under ordinal ordering, ReturnPack20 sorts before ReturnPack5 because the character '2'
		/// (0x32) is compared with '5' (0x35) first. The numeric values play no part, so a new
		/// ReturnPack10 entry would go ahead of both.
		/// </summary>
		public static string ReturnPack20Description
		{
			get { return Get ("ReturnPack20Description"); }
		}
		public static string ReturnPack20Title
		{
			get { return Get ("ReturnPack20Title"); }
		}
		public static string ReturnPack5Description
		{
			get { return Get ("ReturnPack5Description"); }
		}
		public static string ReturnPack5Title
		{
			get { return Get ("ReturnPack5Title"); }
		}
		/// <summary>
		/// Returning comes after the ReturnPack entries because, after "Return", the lowercase 'i'
		/// outranks the uppercase 'P' by character code.
		/// </summary>
		public static string Returning
		{
			get { return Get ("Returning"); }
		}
		public static string ReturningTo
		{
			get { return Get ("ReturningTo"); }
		}
		public static string Rewards
		{
			get { return Get ("Rewards"); }
		}
		public static string RewardsText
		{
			get { return Get ("RewardsText"); }
		}
		public static string RobinHood
		{
			get { return Get ("RobinHood"); }
		}
		public static string Romanian
		{
			get { return Get ("Romanian"); }
		}
		/// <summary>
		/// As with every entry, this getter returns Get's result for exactly this literal. The
		/// property name and key are identical, so a rename that also touches the literal would
		/// change which term is looked up.
		/// </summary>
		public static string RullingCity
		{
			get { return Get ("RullingCity"); }
		}
		public static string Russian
		{
			get { return Get ("Russian"); }
		}
		public static string SaveHeroPresetSuccess
		{
			get { return Get ("SaveHeroPresetSuccess"); }
		}
		public static string SavePresetButton
		{
			get { return Get ("SavePresetButton"); }
		}
		public static string Scout
		{
			get { return Get ("Scout"); }
		}
		public static string ScoutAt
		{
			get { return Get ("ScoutAt"); }
		}
		public static string ScoutModalInfo
		{
			get { return Get ("ScoutModalInfo"); }
		}
		public static string ScoutModalTip
		{
			get { return Get ("ScoutModalTip"); }
		}
		public static string ScoutReportBuildings
		{
			get { return Get ("ScoutReportBuildings"); }
		}
		public static string ScoutReportRalliedTroops
		{
			get { return Get ("ScoutReportRalliedTroops"); }
		}
		public static string ScoutReportReinforcingPlayers
		{
			get { return Get ("ScoutReportReinforcingPlayers"); }
		}
		public static string ScoutReportReinforcingTroops
		{
			get { return Get ("ScoutReportReinforcingTroops"); }
		}
		public static string ScoutReturnedInformation
		{
			get { return Get ("ScoutReturnedInformation"); }
		}
		public static string ScoutReturnedSubTitle
		{
			get { return Get ("ScoutReturnedSubTitle"); }
		}
		public static string ScoutingAt
		{
			get { return Get ("ScoutingAt"); }
		}
		public static string Search
		{
			get { return Get ("Search"); }
		}
		public static string SearchForNameOrAcronymAlliance
		{
			get { return Get ("SearchForNameOrAcronymAlliance"); }
		}
		public static string SearchJoinAlliancePage
		{
			get { return Get ("SearchJoinAlliancePage"); }
		}
		public static string SearchOnMap
		{
			get { return Get ("SearchOnMap"); }
		}
		public static string SecondDayPushNotificationSubtitle
		{
			get { return Get ("SecondDayPushNotificationSubtitle"); }
		}
		public static string SecondDayPushNotificationTickerText
		{
			get { return Get ("SecondDayPushNotificationTickerText"); }
		}
		public static string SecretGiftPushNotificationSubtitle
		{
			get { return Get ("SecretGiftPushNotificationSubtitle"); }
		}
		public static string SecretGiftPushNotificationTickerText
		{
			get { return Get ("SecretGiftPushNotificationTickerText"); }
		}
		public static string SecureAccount
		{
			get { return Get ("SecureAccount"); }
		}
		public static string SecureAccountDescription
		{
			get { return Get ("SecureAccountDescription"); }
		}
		public static string SeeEnemy
		{
			get { return Get ("SeeEnemy"); }
		}
		public static string SeeOnMapButton
		{
			get { return Get ("SeeOnMapButton"); }
		}
		public static string Select
		{
			get { return Get ("Select"); }
		}
		/// <summary>
		/// A C# identifier cannot contain a space, so the property swaps one in for an underscore
		/// while the key keeps the space. The file is sorted by key, where the space (0x20) sorts
		/// before 'A' (0x41), which places this entry ahead of the SelectAccount group. Sorting by
		/// the underscore name would have put it after that group.
		/// </summary>
		public static string Select_Troops
		{
			get { return Get ("Select Troops"); }
		}
		public static string SelectAccountConnectivityInfo2
		{
			get { return Get ("SelectAccountConnectivityInfo2"); }
		}
		public static string SelectAccountFacebookConfirm
		{
			get { return Get ("SelectAccountFacebookConfirm"); }
		}
		public static string SelectAccountFacebookInfo1
		{
			get { return Get ("SelectAccountFacebookInfo1"); }
		}
		public static string SelectAccountFacebookInfo2
		{
			get { return Get ("SelectAccountFacebookInfo2"); }
		}
		public static string SelectAccountGooglePlayConfirm
		{
			get { return Get ("SelectAccountGooglePlayConfirm"); }
		}
		public static string SelectAccountGooglePlayInfo1
		{
			get { return Get ("SelectAccountGooglePlayInfo1"); }
		}
		public static string SelectAccountMobileConfirm
		{
			get { return Get ("SelectAccountMobileConfirm"); }
		}
		public static string SelectAccountMobileFacebookInfo2
		{
			get { return Get ("SelectAccountMobileFacebookInfo2"); }
		}
		public static string SelectAccountMobileGooglePlayInfo2
		{
			get { return Get ("SelectAccountMobileGooglePlayInfo2"); }
		}
		public static string SelectAccountMobileInfo1
		{
			get { return Get ("SelectAccountMobileInfo1"); }
		}
		public static string SelectAccountMobileInfo2
		{
			get { return Get ("SelectAccountMobileInfo2"); }
		}
		public static string SelectUserAvatar
		{
			get { return Get ("SelectUserAvatar"); }
		}
		/// <summary>
		/// This is the only key here that contains a hyphen. The property name replaces the hyphen
		/// with an underscore, so searching the code for the key text finds only this literal, not
		/// the property name.
		/// </summary>
		public static string Semibold_Reference
		{
			get { return Get ("Semibold-Reference"); }
		}
		/// <summary>
		/// The whole key is a phrase containing spaces, and each space becomes an underscore in the
		/// property name. The space also sorts this entry ahead of SendGift, because in the key a
		/// space is compared with 'G'.
		/// </summary>
		public static string Send_reinforcements_to_your_ally
		{
			get { return Get ("Send reinforcements to your ally"); }
		}
		public static string SendGift
		{
			get { return Get ("SendGift"); }
		}
		public static string SendMessageButtonMessageEditor
		{
			get { return Get ("SendMessageButtonMessageEditor"); }
		}
		public static string SendMessageChatWindow
		{
			get { return Get ("SendMessageChatWindow"); }
		}
		public static string SendMessagePlayerProfileCastlePopUP
		{
			get { return Get ("SendMessagePlayerProfileCastlePopUP"); }
		}
		public static string SendReinforcements
		{
			get { return Get ("SendReinforcements"); }
		}
		public static string SendReinforcementsHome
		{
			get { return Get ("SendReinforcementsHome"); }
		}
		public static string SendReinforcementsHomePopUpMessage
		{
			get { return Get ("SendReinforcementsHomePopUpMessage"); }
		}
		public static string SendReinforcementsHomePopUpTitle
		{
			get { return Get ("SendReinforcementsHomePopUpTitle"); }
		}
		public static string SendReply
		{
			get { return Get ("SendReply"); }
		}
		public static string SendResources
		{
			get { return Get ("SendResources"); }
		}
		public static string SendResourcesTip
		{
			get { return Get ("SendResourcesTip"); }
		}
		public static string SendingResourceTo
		{
			get { return Get ("SendingResourceTo"); }
		}
		public static string SerboCroatian
		{
			get { return Get ("SerboCroatian"); }
		}
		public static string ShareCodeSocial
		{
			get { return Get ("ShareCodeSocial"); }
		}
		public static string SherwoodForest
		{
			get { return Get ("SherwoodForest"); }
		}
		public static string ShieldActivatedNotificationText
		{
			get { return Get ("ShieldActivatedNotificationText"); }
		}
		public static string ShieldActivatedNotificationTitle
		{
			get { return Get ("ShieldActivatedNotificationTitle"); }
		}
		public static string ShieldDeactivatedReportDescription
		{
			get { return Get ("ShieldDeactivatedReportDescription"); }
		}
		public static string ShieldDeactivatedReportDescriptionNoShieldType
		{
			get { return Get ("ShieldDeactivatedReportDescriptionNoShieldType"); }
		}
		public static string ShieldDeactivatedReportReasonAttack
		{
			get { return Get ("ShieldDeactivatedReportReasonAttack"); }
		}
		public static string ShieldDeactivatedReportReasonJoinRally
		{
			get { return Get ("ShieldDeactivatedReportReasonJoinRally"); }
		}
		public static string ShieldDeactivatedReportReasonKing
		{
			get { return Get ("ShieldDeactivatedReportReasonKing"); }
		}
		public static string ShieldDeactivatedReportReasonRally
		{
			get { return Get ("ShieldDeactivatedReportReasonRally"); }
		}
		public static string ShieldDeactivatedReportReasonReinforcements
		{
			get { return Get ("ShieldDeactivatedReportReasonReinforcements"); }
		}
		public static string ShieldDeactivatedReportReasonReplaced
		{
			get { return Get ("ShieldDeactivatedReportReasonReplaced"); }
		}
		public static string ShieldDeactivatedReportReasonScout
		{
			get { return Get ("ShieldDeactivatedReportReasonScout"); }
		}
		public static string ShieldDeactivatedReportReasonTimer
		{
			get { return Get ("ShieldDeactivatedReportReasonTimer"); }
		}
		public static string ShieldDeactivatedReportReasonWarZone
		{
			get { return Get ("ShieldDeactivatedReportReasonWarZone"); }
		}
		public static string ShieldDeactivatedReportTitle
		{
			get { return Get ("ShieldDeactivatedReportTitle"); }
		}
		public static string SiegeTroops
		{
			get { return Get ("SiegeTroops"); }
		}
		public static string SiegeTroopsTier1
		{
			get { return Get ("SiegeTroopsTier1"); }
		}
		public static string SiegeTroopsTier2
		{
			get { return Get ("SiegeTroopsTier2"); }
		}
		public static string SiegeTroopsTier3
		{
			get { return Get ("SiegeTroopsTier3"); }
		}
		public static string SiegeTroopsTier4
		{
			get { return Get ("SiegeTroopsTier4"); }
		}
		public static string SignInAccount
		{
			get { return Get ("SignInAccount"); }
		}
		public static string SilverCapacity
		{
			get { return Get ("SilverCapacity"); }
		}
		public static string SilverPack
		{
			get { return Get ("SilverPack"); }
		}
		public static string SilverProduction
		{
			get { return Get ("SilverProduction"); }
		}
		public static string SilverResource
		{
			get { return Get ("SilverResource"); }
		}
		public static string SilverResourceTile
		{
			get { return Get ("SilverResourceTile"); }
		}
		public static string SkillPoints
		{
			get { return Get ("SkillPoints"); }
		}
		public static string SkillPointsAvailable
		{
			get { return Get ("SkillPointsAvailable"); }
		}
		public static string Skip
		{
			get { return Get ("Skip"); }
		}
		public static string SkipOnboardingText
		{
			get { return Get ("SkipOnboardingText"); }
		}
		public static string SkipQuestButton
		{
			get { return Get ("SkipQuestButton"); }
		}
		public static string Slot
		{
			get { return Get ("Slot"); }
		}
		public static string Slovak
		{
			get { return Get ("Slovak"); }
		}
		public static string Slovenian
		{
			get { return Get ("Slovenian"); }
		}
		public static string SnowEffect
		{
			get { return Get ("SnowEffect"); }
		}
		public static string SoundFX
		{
			get { return Get ("SoundFX"); }
		}
		public static string SoundSettings
		{
			get { return Get ("SoundSettings"); }
		}
		public static string SouthSideAdviserName
		{
			get { return Get ("SouthSideAdviserName"); }
		}
		public static string Spanish
		{
			get { return Get ("Spanish"); }
		}
		public static string Special
		{
			get { return Get ("Special"); }
		}
		public static string SpecialCategoryRecommendedQuest
		{
			get { return Get ("SpecialCategoryRecommendedQuest"); }
		}
		public static string SpecialPack1
		{
			get { return Get ("SpecialPack1"); }
		}
		public static string SpecialPack2
		{
			get { return Get ("SpecialPack2"); }
		}
		public static string SpecialPack3Description
		{
			get { return Get ("SpecialPack3Description"); }
		}
		public static string SpecialPack3Gift
		{
			get { return Get ("SpecialPack3Gift"); }
		}
		public static string SpecialPack3Title
		{
			get { return Get ("SpecialPack3Title"); }
		}
		/// <summary>
		/// Speed_Up and the SpeedUp property just below pass different keys, "Speed Up" with a
		/// space and "SpeedUp" without. Get treats them as two unrelated lookups, so the properties
		/// cannot be swapped for one another even though their names differ only by an underscore.
		/// </summary>
		public static string Speed_Up
		{
			get { return Get ("Speed Up"); }
		}
		/// <summary>
		/// Its key has no space, so this lookup is separate from the one made by Speed_Up above.
		/// Merging the two properties would send some callers' lookups to a different key.
		/// </summary>
		public static string SpeedUp
		{
			get { return Get ("SpeedUp"); }
		}
		public static string SpeedUpDescriptionMin
		{
			get { return Get ("SpeedUpDescriptionMin"); }
		}
		public static string SpeedUpMarch
		{
			get { return Get ("SpeedUpMarch"); }
		}
		public static string SpeedUpMarchDescriptionMin
		{
			get { return Get ("SpeedUpMarchDescriptionMin"); }
		}
		public static string SpeedUpMarchTitleMin
		{
			get { return Get ("SpeedUpMarchTitleMin"); }
		}
		public static string SpeedUpPack1Description
		{
			get { return Get ("SpeedUpPack1Description"); }
		}
		public static string SpeedUpPack1Title
		{
			get { return Get ("SpeedUpPack1Title"); }
		}
		public static string SpeedUpPack2Description
		{
			get { return Get ("SpeedUpPack2Description"); }
		}
		public static string SpeedUpPack2Title
		{
			get { return Get ("SpeedUpPack2Title"); }
		}
		public static string SpeedUpPack3Description
		{
			get { return Get ("SpeedUpPack3Description"); }
		}
		public static string SpeedUpPack3Title
		{
			get { return Get ("SpeedUpPack3Title"); }
		}
		/// <summary>
		/// SpeedUpTitleMin follows the SpeedUpPack entries because 'T' sorts after 'P'. SpeedUps
		/// comes later still, since its lowercase 's' is compared against uppercase letters at the
		/// same position.
		/// </summary>
		public static string SpeedUpTitleMin
		{
			get { return Get ("SpeedUpTitleMin"); }
		}
		public static string SpeedUps
		{
			get { return Get ("SpeedUps"); }
		}
		public static string SpendPoint
		{
			get { return Get ("SpendPoint"); }
		}
		public static string Stamina
		{
			get { return Get ("Stamina"); }
		}
		public static string StaminaCost
		{
			get { return Get ("StaminaCost"); }
		}
		public static string StaminaItemMissing
		{
			get { return Get ("StaminaItemMissing"); }
		}
		/// <summary>
		/// The key "Start March" has a space, which places it ahead of StartAttackMonster: the
		/// space (0x20) is compared with 'A' (0x41) at the sixth character.
		/// </summary>
		public static string Start_March
		{
			get { return Get ("Start March"); }
		}
		public static string StartAttackMonster
		{
			get { return Get ("StartAttackMonster"); }
		}
		public static string StartMarchAttack
		{
			get { return Get ("StartMarchAttack"); }
		}
		public static string StartMarchGather
		{
			get { return Get ("StartMarchGather"); }
		}
		public static string StartNewAccount
		{
			get { return Get ("StartNewAccount"); }
		}
		public static string StartRally
		{
			get { return Get ("StartRally"); }
		}
		public static string StartRallyTimerTooltip
		{
			get { return Get ("StartRallyTimerTooltip"); }
		}
		/// <summary>
		/// StarterPack follows StartRally because, after "Start", the lowercase 'e' sorts above the
		/// uppercase 'R'. StartsIn comes next for the same reason with 's'.
		/// </summary>
		public static string StarterPack
		{
			get { return Get ("StarterPack"); }
		}
		public static string StartsIn
		{
			get { return Get ("StartsIn"); }
		}
		public static string Stats
		{
			get { return Get ("Stats"); }
		}
		public static string Status
		{
			get { return Get ("Status"); }
		}
		public static string StoneCapacity
		{
			get { return Get ("StoneCapacity"); }
		}
		public static string StoneProduction
		{
			get { return Get ("StoneProduction"); }
		}
		public static string StoneResource
		{
			get { return Get ("StoneResource"); }
		}
		/// <summary>
		/// Stonehenge sorts after StoneResource because 'h' (0x68) comes after 'R' (0x52). Store
		/// then follows because 'r' comes after 'n' at the fifth character.
		/// </summary>
		public static string Stonehenge
		{
			get { return Get ("Stonehenge"); }
		}
		public static string Store
		{
			get { return Get ("Store"); }
		}
		/// <summary>
		/// These three Storehouse entries close the block. New keys that sort after
		/// "StorehouseBuildingShortDescription" by character code belong after them, and keys that
		/// sort earlier belong at their ordinal position above.
		/// </summary>
		public static string StorehouseBuildingLongDescription
		{
			get { return Get ("StorehouseBuildingLongDescription"); }
		}
		public static string StorehouseBuildingName
		{
			get { return Get ("StorehouseBuildingName"); }
		}
		public static string StorehouseBuildingShortDescription
		{
			get { return Get ("StorehouseBuildingShortDescription"); }
		}
	}
}
