/*
 * Turns fixed term keys into translated interface text by passing each key to I2 Localization's
 * LocalizationManager.GetTermTranslation. Every property getter calls the one-argument Get
 * overload with a literal key. That overload fills in the right-to-left flag from
 * LocalizationManager.IsRight2Left, a line length of 0 and false for ignoreNumbers. The class
 * stores nothing, so each read asks the library again and reflects whichever language is current
 * at that moment. The longer Get overloads let a caller set the right-to-left handling, line
 * length and number handling, and they accept any key string, including keys that have no property
 * here.
 */
namespace I2.Loc
{
	public static partial class ScriptLocalization
	{
		/// <summary>
		/// Default lookup used by every property below. It reads LocalizationManager.IsRight2Left
		/// on each call instead of taking it as an argument, so the shaping always follows the
		/// language current at call time. For example, with a right-to-left language active the
		/// flag passed is true; after a switch to a left-to-right language the same call passes
		/// false. The Term string is forwarded unchanged, so any spaces or hyphens in it are part
		/// of the key.
		/// </summary>
		public static string Get (string Term)
		{
			return LocalizationManager.GetTermTranslation (Term, LocalizationManager.IsRight2Left, 0, false);
		}

		/// <summary>
		/// Same lookup, but the caller chooses the right-to-left flag instead of taking
		/// IsRight2Left. Line length stays 0 and ignoreNumbers stays false, matching the
		/// one-argument overload. This overload suits text that is shaped elsewhere or must be
		/// passed on without the right-to-left step requested here.
		/// </summary>
		public static string Get (string Term, bool FixForRTL)
		{
			return LocalizationManager.GetTermTranslation (Term, FixForRTL, 0, false);
		}

		/// <summary>
		/// maxLineLengthForRTL is forwarded unchanged to the library. The two shorter overloads
		/// always pass 0 in this position, so this overload and the four-argument one are the only
		/// ways to send a nonzero value. ignoreNumbers is still fixed to false.
		/// </summary>
		public static string Get (string Term, bool FixForRTL,int maxLineLengthForRTL)
		{
			return LocalizationManager.GetTermTranslation (Term, FixForRTL, maxLineLengthForRTL, false);
		}

		/// <summary>
		/// Passes every argument straight through to GetTermTranslation. Each shorter overload is
		/// this call with fixed values: Get(t) behaves as Get(t, LocalizationManager.IsRight2Left,
		/// 0, false) evaluated at call time. The shorter overloads call GetTermTranslation directly
		/// instead of chaining to this one. A change to those default values therefore has to be
		/// made in each overload separately.
		/// </summary>
		public static string Get (string Term, bool FixForRTL,int maxLineLengthForRTL, bool ignoreNumbers)
		{
			return LocalizationManager.GetTermTranslation (Term, FixForRTL, maxLineLengthForRTL, ignoreNumbers);
		}

		/// <summary>
		/// The key literal begins with a space character, which an identifier cannot hold, so the
		/// name shows it as the leading underscore. This is the same space-to-underscore mapping
		/// seen in Ally_Troop_Capacity. The string is passed exactly as written, space included, so
		/// trimming it would look up a different term.
		/// </summary>
		public static string _HeroSkillAllResourcesToolTip
		{
			get{ return Get (" HeroSkillAllResourcesToolTip" ); }
		}
		/// <summary>
		/// An identifier cannot begin with a digit, so the name gets a leading underscore while the
		/// key stays "1500". Code writes _1500, and the term actually read is named 1500.
		/// </summary>
		public static string _1500
		{
			get{ return Get ("1500" ); }
		}
		/// <summary>
		/// Same underscore rule for a key that starts with the digits "2nd". The Description key
		/// here and the Title key below are separate terms, so a screen showing both makes two
		/// independent lookups.
		/// </summary>
		public static string _2ndsubscriptiondays30Description
		{
			get{ return Get ("2ndsubscriptiondays30Description" ); }
		}
		public static string _2ndsubscriptiondays30Title
		{
			get{ return Get ("2ndsubscriptiondays30Title" ); }
		}
		/// <summary>
		/// Every getter from here on has the same shape: no backing field, no caching, and one call
		/// to Get with a literal key. Its value therefore follows the current language each time it
		/// is read. Keep the returned string only where the display should stay in the language it
		/// was read in.
		/// </summary>
		public static string AboutMenu
		{
			get{ return Get ("AboutMenu" ); }
		}
		public static string AccessToExclusiveItems
		{
			get{ return Get ("AccessToExclusiveItems" ); }
		}
		public static string AccountCreatedFailed
		{
			get{ return Get ("AccountCreatedFailed" ); }
		}
		/// <summary>
		/// The literal is the lookup contract and the property name is only the access path.
		/// Renaming the property affects its callers but not which term is read. Editing the
		/// literal points the getter at a different term, even when the property name stays the
		/// same.
		/// </summary>
		public static string AccountCreatedSuccessfuly
		{
			get{ return Get ("AccountCreatedSuccessfuly" ); }
		}
		public static string AccountEmail
		{
			get{ return Get ("AccountEmail" ); }
		}
		public static string AccountSignIn
		{
			get{ return Get ("AccountSignIn" ); }
		}
		public static string AccountSignInFailed
		{
			get{ return Get ("AccountSignInFailed" ); }
		}
		public static string AccountSignInSuccesful
		{
			get{ return Get ("AccountSignInSuccesful" ); }
		}
		public static string Accounts
		{
			get{ return Get ("Accounts" ); }
		}
		public static string AccountsChooseAccountDescription
		{
			get{ return Get ("AccountsChooseAccountDescription" ); }
		}
		public static string ActionNotCompleted
		{
			get{ return Get ("ActionNotCompleted" ); }
		}
		public static string ActivateShieldReinforcementsMessage
		{
			get{ return Get ("ActivateShieldReinforcementsMessage" ); }
		}
		public static string ActivateShieldReinforcementsTitle
		{
			get{ return Get ("ActivateShieldReinforcementsTitle" ); }
		}
		/// <summary>
		/// Key and name are identical here, as for most getters. Only the getters whose keys
		/// contain characters an identifier cannot hold have names that differ from their keys.
		/// </summary>
		public static string ActiveMarchesTeleportPopUp
		{
			get{ return Get ("ActiveMarchesTeleportPopUp" ); }
		}
		public static string ActiveShieldPopUp
		{
			get{ return Get ("ActiveShieldPopUp" ); }
		}
		public static string ActiveShieldPopUpDescription
		{
			get{ return Get ("ActiveShieldPopUpDescription" ); }
		}
		public static string AddBookmarkSlotsButton
		{
			get{ return Get ("AddBookmarkSlotsButton" ); }
		}
		public static string AddMyLord
		{
			get{ return Get ("AddMyLord" ); }
		}
		public static string AdditionalBonuses
		{
			get{ return Get ("AdditionalBonuses" ); }
		}
		public static string AdminMessageFeedbackInMail
		{
			get{ return Get ("AdminMessageFeedbackInMail" ); }
		}
		public static string AdvancedTeleport
		{
			get{ return Get ("AdvancedTeleport" ); }
		}
		public static string AdvancedTeleportDescription
		{
			get{ return Get ("AdvancedTeleportDescription" ); }
		}
		public static string AdvancedTeleportInfoDescription
		{
			get{ return Get ("AdvancedTeleportInfoDescription" ); }
		}
		/// <summary>
		/// Language names are ordinary terms. The text returned is whatever the current language's
		/// entry for this term holds, not text chosen by the language the term names.
		/// </summary>
		public static string Afrikaans
		{
			get{ return Get ("Afrikaans" ); }
		}
		public static string AgeOfLordsAccount
		{
			get{ return Get ("AgeOfLordsAccount" ); }
		}
		public static string AlianceEventPrizeMessageTitle
		{
			get{ return Get ("AlianceEventPrizeMessageTitle" ); }
		}
		/// <summary>
		/// Alliance and AllianceUppercase further down are separate terms. Any difference in letter
		/// case between them comes from the term data, because no case conversion is done in this
		/// class.
		/// </summary>
		public static string Alliance
		{
			get{ return Get ("Alliance" ); }
		}
		public static string AllianceAcronymTaken
		{
			get{ return Get ("AllianceAcronymTaken" ); }
		}
		public static string AllianceBannerText1
		{
			get{ return Get ("AllianceBannerText1" ); }
		}
		public static string AllianceBottomMenu
		{
			get{ return Get ("AllianceBottomMenu" ); }
		}
		public static string AllianceCreationFailed
		{
			get{ return Get ("AllianceCreationFailed" ); }
		}
		public static string AllianceCreationSuccesful
		{
			get{ return Get ("AllianceCreationSuccesful" ); }
		}
		public static string AllianceEventPrizeMessage
		{
			get{ return Get ("AllianceEventPrizeMessage" ); }
		}
		public static string AllianceEventPrizeMessageSubtitle
		{
			get{ return Get ("AllianceEventPrizeMessageSubtitle" ); }
		}
		public static string AllianceEventPrizeMessageSubtitleTop10
		{
			get{ return Get ("AllianceEventPrizeMessageSubtitleTop10" ); }
		}
		public static string AllianceEventPrizeMessageTitleTop10
		{
			get{ return Get ("AllianceEventPrizeMessageTitleTop10" ); }
		}
		public static string AllianceEventPrizeTop10Message
		{
			get{ return Get ("AllianceEventPrizeTop10Message" ); }
		}
		public static string AllianceEventTitle
		{
			get{ return Get ("AllianceEventTitle" ); }
		}
		public static string AllianceEventsContent
		{
			get{ return Get ("AllianceEventsContent" ); }
		}
		public static string AllianceEventsReportInfo
		{
			get{ return Get ("AllianceEventsReportInfo" ); }
		}
		public static string AllianceGift
		{
			get{ return Get ("AllianceGift" ); }
		}
		public static string AllianceGiftButton
		{
			get{ return Get ("AllianceGiftButton" ); }
		}
		public static string AllianceGiftExplain
		{
			get{ return Get ("AllianceGiftExplain" ); }
		}
		/// <summary>
		/// The gift-level terms are fetched one by one. A window that shows a header and its
		/// content reads two terms, and nothing here ties the two reads to the same language if the
		/// language changes between them.
		/// </summary>
		public static string AllianceGiftLevel
		{
			get{ return Get ("AllianceGiftLevel" ); }
		}
		public static string AllianceGiftLevelIncreasedContent
		{
			get{ return Get ("AllianceGiftLevelIncreasedContent" ); }
		}
		public static string AllianceGiftLevelIncreasedHeader
		{
			get{ return Get ("AllianceGiftLevelIncreasedHeader" ); }
		}
		public static string AllianceGifts
		{
			get{ return Get ("AllianceGifts" ); }
		}
		public static string AllianceJoinError
		{
			get{ return Get ("AllianceJoinError" ); }
		}
		public static string AllianceLeader
		{
			get{ return Get ("AllianceLeader" ); }
		}
		public static string AllianceLeaveText1
		{
			get{ return Get ("AllianceLeaveText1" ); }
		}
		public static string AllianceLeaveText2
		{
			get{ return Get ("AllianceLeaveText2" ); }
		}
		public static string AllianceNameTaken
		{
			get{ return Get ("AllianceNameTaken" ); }
		}
		public static string AllianceParticipationDescription
		{
			get{ return Get ("AllianceParticipationDescription" ); }
		}
		public static string AllianceParticipationTitle
		{
			get{ return Get ("AllianceParticipationTitle" ); }
		}
		public static string AlliancePoints
		{
			get{ return Get ("AlliancePoints" ); }
		}
		public static string AlliancePointsText
		{
			get{ return Get ("AlliancePointsText" ); }
		}
		public static string AlliancePopUpText1
		{
			get{ return Get ("AlliancePopUpText1" ); }
		}
		public static string AlliancePopUpText2
		{
			get{ return Get ("AlliancePopUpText2" ); }
		}
		public static string AlliancePopUpText3
		{
			get{ return Get ("AlliancePopUpText3" ); }
		}
		public static string AlliancePower
		{
			get{ return Get ("AlliancePower" ); }
		}
		public static string AllianceQuest
		{
			get{ return Get ("AllianceQuest" ); }
		}
		public static string AllianceQuestFinishedNotificationDescription
		{
			get{ return Get ("AllianceQuestFinishedNotificationDescription" ); }
		}
		public static string AllianceQuestFinishedNotificationTitle
		{
			get{ return Get ("AllianceQuestFinishedNotificationTitle" ); }
		}
		public static string AllianceQuests
		{
			get{ return Get ("AllianceQuests" ); }
		}
		/// <summary>
		/// The five rank names use one fixed key per rank number, set at compile time. Code that
		/// holds a rank as an integer must either pick the matching property or build the same key
		/// itself and call Get. For example, rank 3 gives "AllianceRank3Name".
		/// </summary>
		public static string AllianceRank1Name
		{
			get{ return Get ("AllianceRank1Name" ); }
		}
		public static string AllianceRank2Name
		{
			get{ return Get ("AllianceRank2Name" ); }
		}
		public static string AllianceRank3Name
		{
			get{ return Get ("AllianceRank3Name" ); }
		}
		public static string AllianceRank4Name
		{
			get{ return Get ("AllianceRank4Name" ); }
		}
		public static string AllianceRank5Name
		{
			get{ return Get ("AllianceRank5Name" ); }
		}
		public static string AllianceRecruitmentStatus
		{
			get{ return Get ("AllianceRecruitmentStatus" ); }
		}
		public static string AllianceStatus
		{
			get{ return Get ("AllianceStatus" ); }
		}
		public static string AllianceStatusTooltip
		{
			get{ return Get ("AllianceStatusTooltip" ); }
		}
		public static string AllianceStore
		{
			get{ return Get ("AllianceStore" ); }
		}
		public static string AllianceStoreMessage
		{
			get{ return Get ("AllianceStoreMessage" ); }
		}
		public static string AllianceUppercase
		{
			get{ return Get ("AllianceUppercase" ); }
		}
		/// <summary>
		/// Spaces in the key become underscores in the name, so Ally_Troop_Capacity reads the term
		/// "Ally Troop Capacity". AllyTroopCapacity, just below, reads a different term whose key
		/// has no spaces, and the two can hold different text.
		/// </summary>
		public static string Ally_Troop_Capacity
		{
			get{ return Get ("Ally Troop Capacity" ); }
		}
		public static string AllyTroopCapacity
		{
			get{ return Get ("AllyTroopCapacity" ); }
		}
		public static string Amount
		{
			get{ return Get ("Amount" ); }
		}
		public static string AntiScoutHaveBeenScoutedReportMessage
		{
			get{ return Get ("AntiScoutHaveBeenScoutedReportMessage" ); }
		}
		public static string AntiScoutHaveBeenScoutedReportTitle
		{
			get{ return Get ("AntiScoutHaveBeenScoutedReportTitle" ); }
		}
		public static string AntiScoutHaveScouted
		{
			get{ return Get ("AntiScoutHaveScouted" ); }
		}
		public static string AntiScoutScoutAt
		{
			get{ return Get ("AntiScoutScoutAt" ); }
		}
		public static string AntiScoutScoutReturnedInformation
		{
			get{ return Get ("AntiScoutScoutReturnedInformation" ); }
		}
		public static string AntiScoutScoutReturnedSubTitle
		{
			get{ return Get ("AntiScoutScoutReturnedSubTitle" ); }
		}
		public static string AntiScoutTileHaveBeenScoutedReportMessage
		{
			get{ return Get ("AntiScoutTileHaveBeenScoutedReportMessage" ); }
		}
		public static string AntiScoutTileHaveBeenScoutedReportTitle
		{
			get{ return Get ("AntiScoutTileHaveBeenScoutedReportTitle" ); }
		}
		public static string AoLReferralID
		{
			get{ return Get ("AoLReferralID" ); }
		}
		public static string Aplicant
		{
			get{ return Get ("Aplicant" ); }
		}
		public static string AppleLeaderboards
		{
			get{ return Get ("AppleLeaderboards" ); }
		}
		/// <summary>
		/// Reading this term does not change the shaping. Whether the right-to-left step is
		/// requested depends only on IsRight2Left for the current language, not on which term is
		/// read.
		/// </summary>
		public static string Arabic
		{
			get{ return Get ("Arabic" ); }
		}
		public static string AreYouSureDemolishPopUp
		{
			get{ return Get ("AreYouSureDemolishPopUp" ); }
		}
		public static string AreYouSureLogOut
		{
			get{ return Get ("AreYouSureLogOut" ); }
		}
		public static string AreYouSureMarchRecallPopUp
		{
			get{ return Get ("AreYouSureMarchRecallPopUp" ); }
		}
		public static string AreYouSureSignInOtherAccount
		{
			get{ return Get ("AreYouSureSignInOtherAccount" ); }
		}
		public static string AreYouSureTeleportPopUp
		{
			get{ return Get ("AreYouSureTeleportPopUp" ); }
		}
		public static string ArmyBonuses
		{
			get{ return Get ("ArmyBonuses" ); }
		}
		public static string AssignSkillPoints
		{
			get{ return Get ("AssignSkillPoints" ); }
		}
		public static string AssignTitleConfirmationText
		{
			get{ return Get ("AssignTitleConfirmationText" ); }
		}
		public static string AssignTitleConfirmationTitle
		{
			get{ return Get ("AssignTitleConfirmationTitle" ); }
		}
		public static string AssignTitleTarget
		{
			get{ return Get ("AssignTitleTarget" ); }
		}
		public static string AssignTitleTip
		{
			get{ return Get ("AssignTitleTip" ); }
		}
		/// <summary>
		/// The name is the start of the key with each space turned into an underscore, cut off
		/// after "across_al". The two-space gap after "Event" therefore appears as a double
		/// underscore. The getter passes the full sentence as the key, so any edit to the wording,
		/// even to spacing, makes it read a different term.
		/// </summary>
		public static string At_the_end_of_the_Event__top_100_players_across_al
		{
			get{ return Get ("At the end of the Event  top 100 players across all Kingdoms will receive one of the following prizes  To qualify  you must reach Prize Level 3" ); }
		}
		public static string Attack
		{
			get{ return Get ("Attack" ); }
		}
		public static string AttackBonus
		{
			get{ return Get ("AttackBonus" ); }
		}
		public static string AttackTileColisionCourse
		{
			get{ return Get ("AttackTileColisionCourse" ); }
		}
		public static string AttackTileGatherModal
		{
			get{ return Get ("AttackTileGatherModal" ); }
		}
		public static string Attacked
		{
			get{ return Get ("Attacked" ); }
		}
		public static string Attacker
		{
			get{ return Get ("Attacker" ); }
		}
		public static string AttackerName
		{
			get{ return Get ("AttackerName" ); }
		}
		/// <summary>
		/// The long description, name, short description and tip for one building are four separate
		/// keys. Each read is its own call to the library with the default shaping.
		/// </summary>
		public static string BarracksBuildingLongDescription
		{
			get{ return Get ("BarracksBuildingLongDescription" ); }
		}
		public static string BarracksBuildingName
		{
			get{ return Get ("BarracksBuildingName" ); }
		}
		public static string BarracksBuildingShortDescription
		{
			get{ return Get ("BarracksBuildingShortDescription" ); }
		}
		public static string BarracksBuildingTip
		{
			get{ return Get ("BarracksBuildingTip" ); }
		}
		public static string BarracksTotalTroops
		{
			get{ return Get ("BarracksTotalTroops" ); }
		}
		public static string BasicDailyQuest
		{
			get{ return Get ("BasicDailyQuest" ); }
		}
		public static string Basque
		{
			get{ return Get ("Basque" ); }
		}
		public static string BattleAt
		{
			get{ return Get ("BattleAt" ); }
		}
		public static string BattleDetailsMessageButton
		{
			get{ return Get ("BattleDetailsMessageButton" ); }
		}
		public static string BattleReportArmyWipedOut
		{
			get{ return Get ("BattleReportArmyWipedOut" ); }
		}
		public static string BeginnerTeleport
		{
			get{ return Get ("BeginnerTeleport" ); }
		}
		public static string BeginnerTeleportDescription
		{
			get{ return Get ("BeginnerTeleportDescription" ); }
		}
		public static string BeginnerTeleportInfoDescription
		{
			get{ return Get ("BeginnerTeleportInfoDescription" ); }
		}
		public static string BeginnerTeleportWarningDescription
		{
			get{ return Get ("BeginnerTeleportWarningDescription" ); }
		}
		public static string BeginnerTeleportWarningTitle
		{
			get{ return Get ("BeginnerTeleportWarningTitle" ); }
		}
		public static string Belarusian
		{
			get{ return Get ("Belarusian" ); }
		}
		public static string Benefits
		{
			get{ return Get ("Benefits" ); }
		}
		public static string BlockUser
		{
			get{ return Get ("BlockUser" ); }
		}
		public static string BlockUserErrorMessage
		{
			get{ return Get ("BlockUserErrorMessage" ); }
		}
		public static string BlockUserErrorTitle
		{
			get{ return Get ("BlockUserErrorTitle" ); }
		}
		public static string BlockUserMessagePopUp
		{
			get{ return Get ("BlockUserMessagePopUp" ); }
		}
		public static string BlockUserTitlePopUp
		{
			get{ return Get ("BlockUserTitlePopUp" ); }
		}
		public static string BlockedUserFeedbackInMail
		{
			get{ return Get ("BlockedUserFeedbackInMail" ); }
		}
		public static string BlockedUserMessage
		{
			get{ return Get ("BlockedUserMessage" ); }
		}
		public static string BlockedUserNotificationMessage
		{
			get{ return Get ("BlockedUserNotificationMessage" ); }
		}
		public static string BlockedUserNotificationTitle
		{
			get{ return Get ("BlockedUserNotificationTitle" ); }
		}
		public static string BlockedUsers
		{
			get{ return Get ("BlockedUsers" ); }
		}
		/// <summary>
		/// A hyphen cannot appear in an identifier, so it becomes an underscore: Bold_Reference
		/// reads the term "Bold-Reference". The same mapping applies to the two getters that
		/// follow.
		/// </summary>
		public static string Bold_Reference
		{
			get{ return Get ("Bold-Reference" ); }
		}
		public static string BoldItalic_Reference
		{
			get{ return Get ("BoldItalic-Reference" ); }
		}
		public static string BoldMono_Reference
		{
			get{ return Get ("BoldMono-Reference" ); }
		}
		public static string Bonus
		{
			get{ return Get ("Bonus" ); }
		}
		public static string BonusItemsStore
		{
			get{ return Get ("BonusItemsStore" ); }
		}
		public static string BookOfWar
		{
			get{ return Get ("BookOfWar" ); }
		}
		/// <summary>
		/// Each bookmark label is its own fixed key. A list that shows all four labels calls Get
		/// four times, each time with the right-to-left flag read afresh.
		/// </summary>
		public static string BookmarkLabelAll
		{
			get{ return Get ("BookmarkLabelAll" ); }
		}
		public static string BookmarkLabelEnemy
		{
			get{ return Get ("BookmarkLabelEnemy" ); }
		}
		public static string BookmarkLabelFavorite
		{
			get{ return Get ("BookmarkLabelFavorite" ); }
		}
		public static string BookmarkLabelFriend
		{
			get{ return Get ("BookmarkLabelFriend" ); }
		}
		public static string BookmarkModalInputPlaceholder
		{
			get{ return Get ("BookmarkModalInputPlaceholder" ); }
		}
		public static string BookmarkNameCharactersLimit
		{
			get{ return Get ("BookmarkNameCharactersLimit" ); }
		}
		public static string BookmarkSavedSuccess
		{
			get{ return Get ("BookmarkSavedSuccess" ); }
		}
		public static string BookmarkSlots
		{
			get{ return Get ("BookmarkSlots" ); }
		}
		public static string BookmarkSlotsAddedNotification
		{
			get{ return Get ("BookmarkSlotsAddedNotification" ); }
		}
		public static string BookmarkSlotsItemDescription
		{
			get{ return Get ("BookmarkSlotsItemDescription" ); }
		}
		public static string BookmarkSlotsItemTitle
		{
			get{ return Get ("BookmarkSlotsItemTitle" ); }
		}
		public static string BookmarkWindowTitle
		{
			get{ return Get ("BookmarkWindowTitle" ); }
		}
		public static string BoostersInfoGoToStore
		{
			get{ return Get ("BoostersInfoGoToStore" ); }
		}
		public static string BoostersMenuSubtitle
		{
			get{ return Get ("BoostersMenuSubtitle" ); }
		}
		public static string BoostersMenuTitle
		{
			get{ return Get ("BoostersMenuTitle" ); }
		}
		public static string BoostsMenuTip
		{
			get{ return Get ("BoostsMenuTip" ); }
		}
		public static string BronzePack
		{
			get{ return Get ("BronzePack" ); }
		}
		public static string BuffAllianceQuestsBonus
		{
			get{ return Get ("BuffAllianceQuestsBonus" ); }
		}
		public static string BuffAutocompleteAllianceQuests
		{
			get{ return Get ("BuffAutocompleteAllianceQuests" ); }
		}
		public static string BuffAutocompleteDailyQuests
		{
			get{ return Get ("BuffAutocompleteDailyQuests" ); }
		}
		public static string BuffAutocompleteVipQuests
		{
			get{ return Get ("BuffAutocompleteVipQuests" ); }
		}
		public static string BuffDailyQuestsBonus
		{
			get{ return Get ("BuffDailyQuestsBonus" ); }
		}
		public static string BuffVipInProfileChat
		{
			get{ return Get ("BuffVipInProfileChat" ); }
		}
		public static string BuffVipQuestssBonus
		{
			get{ return Get ("BuffVipQuestssBonus" ); }
		}
		public static string Build
		{
			get{ return Get ("Build" ); }
		}
		public static string BuildCategoryRecommenedQuest
		{
			get{ return Get ("BuildCategoryRecommenedQuest" ); }
		}
		public static string BuildInProgressSpeedUpCurrentBuild
		{
			get{ return Get ("BuildInProgressSpeedUpCurrentBuild" ); }
		}
		public static string BuildPack10Description
		{
			get{ return Get ("BuildPack10Description" ); }
		}
		public static string BuildPack10Title
		{
			get{ return Get ("BuildPack10Title" ); }
		}
		public static string BuildPack45Description
		{
			get{ return Get ("BuildPack45Description" ); }
		}
		public static string BuildPack45Title
		{
			get{ return Get ("BuildPack45Title" ); }
		}
		public static string BuildQuests
		{
			get{ return Get ("BuildQuests" ); }
		}
		public static string BuildingCompleted
		{
			get{ return Get ("BuildingCompleted" ); }
		}
		public static string BuildingInProgress
		{
			get{ return Get ("BuildingInProgress" ); }
		}
		public static string BuildingProgressBar
		{
			get{ return Get ("BuildingProgressBar" ); }
		}
		/// <summary>
		/// Like every getter here, this one takes no arguments and passes no values into the
		/// returned text. Any numbers or names that belong in the message must be combined with it
		/// by the caller.
		/// </summary>
		public static string BuildingQueueIdle
		{
			get{ return Get ("BuildingQueueIdle" ); }
		}
		public static string Bulgarian
		{
			get{ return Get ("Bulgarian" ); }
		}
		public static string BuyAndUse
		{
			get{ return Get ("BuyAndUse" ); }
		}
		public static string Camelot
		{
			get{ return Get ("Camelot" ); }
		}
		/// <summary>
		/// Common button labels such as this are read through a fresh library call each time. Code
		/// that reads them every frame repeats the lookup every frame. Reading once after each
		/// language change gives the same text with fewer calls.
		/// </summary>
		public static string Cancel
		{
			get{ return Get ("Cancel" ); }
		}
		public static string CancelRallyMessage
		{
			get{ return Get ("CancelRallyMessage" ); }
		}
		public static string CancelRallyTitle
		{
			get{ return Get ("CancelRallyTitle" ); }
		}
		public static string CantAttackUserHasShieldDescription
		{
			get{ return Get ("CantAttackUserHasShieldDescription" ); }
		}
		public static string CantAttackUserHasShieldTitle
		{
			get{ return Get ("CantAttackUserHasShieldTitle" ); }
		}
		public static string CantScoutUserHasShieldDescription
		{
			get{ return Get ("CantScoutUserHasShieldDescription" ); }
		}
		public static string CantScoutUserHasShieldTitle
		{
			get{ return Get ("CantScoutUserHasShieldTitle" ); }
		}
		public static string CantTeleportToOtherKingdomsWithoutBeginnerTeleport
		{
			get{ return Get ("CantTeleportToOtherKingdomsWithoutBeginnerTeleport" ); }
		}
		public static string CantTrainTroops
		{
			get{ return Get ("CantTrainTroops" ); }
		}
		public static string CastleBuildingLongDescription
		{
			get{ return Get ("CastleBuildingLongDescription" ); }
		}
		public static string CastleBuildingName
		{
			get{ return Get ("CastleBuildingName" ); }
		}
		public static string CastleBuildingTip
		{
			get{ return Get ("CastleBuildingTip" ); }
		}
		public static string CastleMustBeLevel5ToCreateAlliance
		{
			get{ return Get ("CastleMustBeLevel5ToCreateAlliance" ); }
		}
		public static string CastlePopupAssignTitle
		{
			get{ return Get ("CastlePopupAssignTitle" ); }
		}
		public static string CastleRewardsTitle
		{
			get{ return Get ("CastleRewardsTitle" ); }
		}
		public static string Catalan
		{
			get{ return Get ("Catalan" ); }
		}
		public static string CavalryTroops
		{
			get{ return Get ("CavalryTroops" ); }
		}
		/// <summary>
		/// Tiers 1 to 4 map one-to-one onto the keys CavalryTroopsTier1 to CavalryTroopsTier4.
		/// CavalryTroops above is a separate term with no tier number.
		/// </summary>
		public static string CavalryTroopsTier1
		{
			get{ return Get ("CavalryTroopsTier1" ); }
		}
		public static string CavalryTroopsTier2
		{
			get{ return Get ("CavalryTroopsTier2" ); }
		}
		public static string CavalryTroopsTier3
		{
			get{ return Get ("CavalryTroopsTier3" ); }
		}
		public static string CavalryTroopsTier4
		{
			get{ return Get ("CavalryTroopsTier4" ); }
		}
		public static string CementProduction
		{
			get{ return Get ("CementProduction" ); }
		}
		public static string ChanceToGetItems
		{
			get{ return Get ("ChanceToGetItems" ); }
		}
		public static string Change
		{
			get{ return Get ("Change" ); }
		}
		public static string ChangeAllianceStatus
		{
			get{ return Get ("ChangeAllianceStatus" ); }
		}
		public static string ChangeCountryFlag
		{
			get{ return Get ("ChangeCountryFlag" ); }
		}
		public static string ChangeLanguage
		{
			get{ return Get ("ChangeLanguage" ); }
		}
		public static string ChangeName
		{
			get{ return Get ("ChangeName" ); }
		}
		public static string ChangeNameErrorMessage
		{
			get{ return Get ("ChangeNameErrorMessage" ); }
		}
		public static string ChangeNameSuccessMessage
		{
			get{ return Get ("ChangeNameSuccessMessage" ); }
		}
		public static string ChangePlayerSideCurrentStatus
		{
			get{ return Get ("ChangePlayerSideCurrentStatus" ); }
		}
		public static string ChangePlayerSideItemDescription
		{
			get{ return Get ("ChangePlayerSideItemDescription" ); }
		}
		public static string ChangePlayerSideItemMissing
		{
			get{ return Get ("ChangePlayerSideItemMissing" ); }
		}
		public static string ChangePlayerSideItemModalDescription
		{
			get{ return Get ("ChangePlayerSideItemModalDescription" ); }
		}
		public static string ChangePlayerSideItemName
		{
			get{ return Get ("ChangePlayerSideItemName" ); }
		}
		public static string ChangePlayerSideSelectStatus
		{
			get{ return Get ("ChangePlayerSideSelectStatus" ); }
		}
		public static string ChangePlayerSideUseItemInfo
		{
			get{ return Get ("ChangePlayerSideUseItemInfo" ); }
		}
		public static string ChangePlayerSideWindowDescription
		{
			get{ return Get ("ChangePlayerSideWindowDescription" ); }
		}
		public static string ChangePlayerSideWindowInfo
		{
			get{ return Get ("ChangePlayerSideWindowInfo" ); }
		}
		public static string ChangePlayerSideWindowTitle
		{
			get{ return Get ("ChangePlayerSideWindowTitle" ); }
		}
		public static string ChangePresetNameDescription
		{
			get{ return Get ("ChangePresetNameDescription" ); }
		}
		public static string ChangePresetNameTitle
		{
			get{ return Get ("ChangePresetNameTitle" ); }
		}
		public static string ChangeRank
		{
			get{ return Get ("ChangeRank" ); }
		}
		public static string CharsLeft
		{
			get{ return Get ("CharsLeft" ); }
		}
		public static string Chat
		{
			get{ return Get ("Chat" ); }
		}
		public static string ChatDefaultMessage
		{
			get{ return Get ("ChatDefaultMessage" ); }
		}
		public static string ChatDefaultMessageOwner
		{
			get{ return Get ("ChatDefaultMessageOwner" ); }
		}
		public static string ChatLanguageTabTooltip
		{
			get{ return Get ("ChatLanguageTabTooltip" ); }
		}
		public static string ChatLoadingAllianceChatMessage
		{
			get{ return Get ("ChatLoadingAllianceChatMessage" ); }
		}
		public static string ChatLoadingKingdomChatMessage
		{
			get{ return Get ("ChatLoadingKingdomChatMessage" ); }
		}
		public static string ChatLoadingLanguageChatMessage
		{
			get{ return Get ("ChatLoadingLanguageChatMessage" ); }
		}
		public static string Chests
		{
			get{ return Get ("Chests" ); }
		}
		/// <summary>
		/// Chinese, ChineseSimplified and ChineseTraditional are three distinct keys. Each one
		/// returns its own term's text in the current language.
		/// </summary>
		public static string Chinese
		{
			get{ return Get ("Chinese" ); }
		}
		public static string ChineseSimplified
		{
			get{ return Get ("ChineseSimplified" ); }
		}
		public static string ChineseTraditional
		{
			get{ return Get ("ChineseTraditional" ); }
		}
		public static string ChooseAllianceAcronym
		{
			get{ return Get ("ChooseAllianceAcronym" ); }
		}
		public static string ChooseAllianceName
		{
			get{ return Get ("ChooseAllianceName" ); }
		}
		public static string City
		{
			get{ return Get ("City" ); }
		}
		public static string CityBonuses
		{
			get{ return Get ("CityBonuses" ); }
		}
		/// <summary>
		/// The capacity getters differ only in the resource word inside the key. A caller that
		/// loops over resources has to pick each property by hand, or build the key string and call
		/// Get.
		/// </summary>
		public static string CityFoodCapacity
		{
			get{ return Get ("CityFoodCapacity" ); }
		}
		public static string CityOreCapacity
		{
			get{ return Get ("CityOreCapacity" ); }
		}
		public static string CityQuests
		{
			get{ return Get ("CityQuests" ); }
		}
		public static string CitySilverCapacity
		{
			get{ return Get ("CitySilverCapacity" ); }
		}
		public static string CityStoneCapacity
		{
			get{ return Get ("CityStoneCapacity" ); }
		}
		public static string CityWoodCapacity
		{
			get{ return Get ("CityWoodCapacity" ); }
		}
		public static string ClearAllButton
		{
			get{ return Get ("ClearAllButton" ); }
		}
		public static string ClearButton
		{
			get{ return Get ("ClearButton" ); }
		}
		public static string ClearExpiredGifts
		{
			get{ return Get ("ClearExpiredGifts" ); }
		}
		public static string Close
		{
			get{ return Get ("Close" ); }
		}
		public static string CloseGameMessagePopUp
		{
			get{ return Get ("CloseGameMessagePopUp" ); }
		}
		public static string CloseGameTitlePopUp
		{
			get{ return Get ("CloseGameTitlePopUp" ); }
		}
		public static string Closed
		{
			get{ return Get ("Closed" ); }
		}
		public static string Collect
		{
			get{ return Get ("Collect" ); }
		}
		public static string CollectAll
		{
			get{ return Get ("CollectAll" ); }
		}
		public static string CollectAllQuestsButtonDescription
		{
			get{ return Get ("CollectAllQuestsButtonDescription" ); }
		}
		public static string CollectGifts
		{
			get{ return Get ("CollectGifts" ); }
		}
		public static string CollectGiftsInfoTip
		{
			get{ return Get ("CollectGiftsInfoTip" ); }
		}
		public static string CollectGiftsTitle
		{
			get{ return Get ("CollectGiftsTitle" ); }
		}
		/// <summary>
		/// The 24 appears only in the key. The text shown is whatever the term holds for the
		/// current language, and no number is inserted by this getter.
		/// </summary>
		public static string CollectIn24Hours
		{
			get{ return Get ("CollectIn24Hours" ); }
		}
		public static string CollectReward
		{
			get{ return Get ("CollectReward" ); }
		}
		public static string CollectSecretGiftButton
		{
			get{ return Get ("CollectSecretGiftButton" ); }
		}
		public static string CollectSecretGiftConfirmation
		{
			get{ return Get ("CollectSecretGiftConfirmation" ); }
		}
		public static string CollectSecretGiftWindow
		{
			get{ return Get ("CollectSecretGiftWindow" ); }
		}
		public static string Combat
		{
			get{ return Get ("Combat" ); }
		}
		public static string ComingSoon
		{
			get{ return Get ("ComingSoon" ); }
		}
		public static string ComingSoonTooltip
		{
			get{ return Get ("ComingSoonTooltip" ); }
		}
		public static string CommonDailyQuest
		{
			get{ return Get ("CommonDailyQuest" ); }
		}
		public static string CompleteQuestButton
		{
			get{ return Get ("CompleteQuestButton" ); }
		}
		public static string CompletedQuest
		{
			get{ return Get ("CompletedQuest" ); }
		}
		public static string CompletedQuests
		{
			get{ return Get ("CompletedQuests" ); }
		}
		public static string ComposeNewMessageWindow
		{
			get{ return Get ("ComposeNewMessageWindow" ); }
		}
		public static string ConditionsNotMet
		{
			get{ return Get ("ConditionsNotMet" ); }
		}
		/// <summary>
		/// Confirm and Cancel are plain single-word keys. Any dialog code that needs localized
		/// button text reads them through the same one-argument Get, with the shaping default
		/// applied.
		/// </summary>
		public static string Confirm
		{
			get{ return Get ("Confirm" ); }
		}
		public static string ConfirmPassword
		{
			get{ return Get ("ConfirmPassword" ); }
		}
		public static string ConfirmationAtackWonder
		{
			get{ return Get ("ConfirmationAtackWonder" ); }
		}
		public static string ConfirmationGetItemMessage
		{
			get{ return Get ("ConfirmationGetItemMessage" ); }
		}
		public static string ConfirmationGetItemTitle
		{
			get{ return Get ("ConfirmationGetItemTitle" ); }
		}
		public static string Congratulations
		{
			get{ return Get ("Congratulations" ); }
		}
		public static string Connect
		{
			get{ return Get ("Connect" ); }
		}
		/// <summary>
		/// The Facebook and Google Play terms are looked up the same way as every other term. Each
		/// getter only supplies a fixed key string.
		/// </summary>
		public static string ConnectFacebookGameOptions
		{
			get{ return Get ("ConnectFacebookGameOptions" ); }
		}
		public static string ConnectGooglePlayGameOptions
		{
			get{ return Get ("ConnectGooglePlayGameOptions" ); }
		}
		public static string ConnectGooglePlayPopUp
		{
			get{ return Get ("ConnectGooglePlayPopUp" ); }
		}
		public static string ConnectToFacebook
		{
			get{ return Get ("ConnectToFacebook" ); }
		}
		public static string ConnectToGoogleLooseAccountDescription
		{
			get{ return Get ("ConnectToGoogleLooseAccountDescription" ); }
		}
		/// <summary>
		/// Title and description for the same prompt are separate keys. Each is read with its own
		/// call, so showing the pair means two lookups through the default Get.
		/// </summary>
		public static string ConnectToGoogleLooseAccountTitle
		{
			get{ return Get ("ConnectToGoogleLooseAccountTitle" ); }
		}
		public static string ConnectToGoogleNewGameDescription
		{
			get{ return Get ("ConnectToGoogleNewGameDescription" ); }
		}
		public static string ConnectToGoogleNewGameTitle
		{
			get{ return Get ("ConnectToGoogleNewGameTitle" ); }
		}
		/// <summary>
		/// The final getter follows the same pattern. Adding a term means adding a getter whose
		/// literal matches the term name exactly, because nothing in this class checks that a key
		/// exists before passing it to the library.
		/// </summary>
		public static string ConnectToGoogleOtherAccountDescription
		{
			get{ return Get ("ConnectToGoogleOtherAccountDescription" ); }
		}
	}
}
