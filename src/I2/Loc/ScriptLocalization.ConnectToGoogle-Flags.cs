/*
 * Each translated interface text is exposed as a read-only static string property, so callers name
 * the text they want, for example ScriptLocalization.DailyQuest, instead of handing key strings
 * around. Every getter passes one literal key to Get and returns the result unchanged. The class
 * declares no fields, so the properties share no state and need no call order among themselves.
 * Each read performs a new lookup, and what comes back depends only on the key and on Get.
 */
using System;
using I2.Loc;
namespace I2.Loc
{
	public static partial class ScriptLocalization
	{
		/// <summary>
		/// Accessors are sorted by the ordinal character codes of their key strings, not by feature
		/// or dictionary order. That is why ConnectToGoogleOtherAccountTitle comes before
		/// ConnectedSuccesfulInfo1: after the shared "Connect", 'T' (84) precedes 'e' (101). A new
		/// accessor placed at its ordinal position keeps the list easy to scan and its key easy to
		/// find.
		/// </summary>
		public static string ConnectToGoogleOtherAccountTitle { get { return Get("ConnectToGoogleOtherAccountTitle"); } }
		/// <summary>
		/// This getter has no backing field, like every accessor here, so reading it twice calls
		/// Get twice. Code that needs the same text many times, such as every frame, can keep the
		/// returned string in a local instead of re-reading the property.
		/// </summary>
		public static string ConnectToGooglePlay { get { return Get("ConnectToGooglePlay"); } }
		/// <summary>
		/// The key string is identical to the property name, letter for letter. Lookup matches the
		/// literal, so both must keep this exact spelling. Changing only the string would point the
		/// property at a different entry.
		/// </summary>
		public static string ConnectedSuccesfulInfo1 { get { return Get("ConnectedSuccesfulInfo1"); } }
		/// <summary>
		/// This key sorts after ConnectedSuccesfulInfo1 because, after "Connect", 'e' precedes 'i'.
		/// </summary>
		public static string ConnectivityMenu { get { return Get("ConnectivityMenu"); } }
		public static string ConnectivityModalInfo1 { get { return Get("ConnectivityModalInfo1"); } }
		/// <summary>
		/// The rural and urban tips are separate entries with one accessor each. Nothing here picks
		/// between them, so the caller reads whichever one applies.
		/// </summary>
		public static string ConstructBuildingRuralWindowTip { get { return Get("ConstructBuildingRuralWindowTip"); } }
		public static string ConstructBuildingUrbanWindowTip { get { return Get("ConstructBuildingUrbanWindowTip"); } }
		public static string ConstructBuildingWindowTitle { get { return Get("ConstructBuildingWindowTitle"); } }
		/// <summary>
		/// Each contact topic has a Button key and a matching Description key: Feedback,
		/// LostAccount, PaymentIssues and ReportBug. The two keys are looked up independently, so a
		/// new topic needs both accessors and both entries.
		/// </summary>
		public static string ContactFeedbackButton { get { return Get("ContactFeedbackButton"); } }
		public static string ContactFeedbackDescription { get { return Get("ContactFeedbackDescription"); } }
		public static string ContactLostAccountButton { get { return Get("ContactLostAccountButton"); } }
		public static string ContactLostAccountDescription { get { return Get("ContactLostAccountDescription"); } }
		/// <summary>
		/// The page title and subtitle come right after the LostAccount pair rather than at the
		/// start of the contact group. Ordinal order places "ContactP" after "ContactL".
		/// </summary>
		public static string ContactPageSubtitle { get { return Get("ContactPageSubtitle"); } }
		public static string ContactPageTitle { get { return Get("ContactPageTitle"); } }
		public static string ContactPaymentIssuesButton { get { return Get("ContactPaymentIssuesButton"); } }
		public static string ContactPaymentIssuesDescription { get { return Get("ContactPaymentIssuesDescription"); } }
		/// <summary>
		/// The two player-message keys are read independently, and neither getter depends on the
		/// other.
		/// </summary>
		public static string ContactPlayerMessageHelp { get { return Get("ContactPlayerMessageHelp"); } }
		public static string ContactPlayerMessagePredefinedText { get { return Get("ContactPlayerMessagePredefinedText"); } }
		public static string ContactReportBugButton { get { return Get("ContactReportBugButton"); } }
		public static string ContactReportBugDescription { get { return Get("ContactReportBugDescription"); } }
		public static string Continue { get { return Get("Continue"); } }
		public static string CopyButton { get { return Get("CopyButton"); } }
		public static string Cost { get { return Get("Cost"); } }
		public static string CostScouting { get { return Get("CostScouting"); } }
		/// <summary>
		/// Coupon texts are split between this run and EnterCouponMessage and EnterCouponTitle
		/// further down. The list follows key order, so one feature's entries can be far apart.
		/// </summary>
		public static string CouponError { get { return Get("CouponError"); } }
		public static string CouponMoreMenu { get { return Get("CouponMoreMenu"); } }
		public static string CouponRewardsReceived { get { return Get("CouponRewardsReceived"); } }
		public static string CraftCategoryRecommenedQuest { get { return Get("CraftCategoryRecommenedQuest"); } }
		public static string Create { get { return Get("Create"); } }
		/// <summary>
		/// The alliance limit texts are plain lookups. No limit value is computed or checked here,
		/// so changing a limit elsewhere does not update these entries.
		/// </summary>
		public static string CreateAllianceAcronymLimits { get { return Get("CreateAllianceAcronymLimits"); } }
		public static string CreateAllianceNameLimits { get { return Get("CreateAllianceNameLimits"); } }
		/// <summary>
		/// The three bookmark-creation keys share the prefix CreateBookmarkPopup.
		/// EditBookmarkPopupTitle and DeleteBookmarkConfirmation sit elsewhere because of their
		/// leading words.
		/// </summary>
		public static string CreateBookmarkPopupChooseLabel { get { return Get("CreateBookmarkPopupChooseLabel"); } }
		public static string CreateBookmarkPopupLocation { get { return Get("CreateBookmarkPopupLocation"); } }
		public static string CreateBookmarkPopupTitle { get { return Get("CreateBookmarkPopupTitle"); } }
		public static string CreateNewAccount { get { return Get("CreateNewAccount"); } }
		public static string CrossPromoButton { get { return Get("CrossPromoButton"); } }
		public static string CurrentEvent { get { return Get("CurrentEvent"); } }
		/// <summary>
		/// Language names are ordinary entries, so Czech returns whatever the current entry under
		/// "Czech" holds, not a fixed string. The same holds for Danish, Dutch, English, Estonian,
		/// Faroese and Finnish below.
		/// </summary>
		public static string Czech { get { return Get("Czech"); } }
		public static string DailyLoyaltyPoints { get { return Get("DailyLoyaltyPoints"); } }
		/// <summary>
		/// DailyQuest and DailyQuests are separate keys that differ only by a trailing s. The
		/// entries in between, such as DailyQuestTip, sort first because uppercase letters like 'T'
		/// (84) precede 's' (115).
		/// </summary>
		public static string DailyQuest { get { return Get("DailyQuest"); } }
		public static string DailyQuestFinishedNotificationDescription { get { return Get("DailyQuestFinishedNotificationDescription"); } }
		public static string DailyQuestFinishedNotificationTitle { get { return Get("DailyQuestFinishedNotificationTitle"); } }
		public static string DailyQuestRefreshQuestsTimer { get { return Get("DailyQuestRefreshQuestsTimer"); } }
		public static string DailyQuestStartButton { get { return Get("DailyQuestStartButton"); } }
		public static string DailyQuestTip { get { return Get("DailyQuestTip"); } }
		public static string DailyQuests { get { return Get("DailyQuests"); } }
		/// <summary>
		/// Keys may contain digits, as "DailyReward2XButtonInfo" shows. The digit '2' (50) sorts
		/// before every letter, so this key opens the DailyReward run.
		/// </summary>
		public static string DailyReward2XButtonInfo { get { return Get("DailyReward2XButtonInfo"); } }
		public static string DailyRewardLikeButton { get { return Get("DailyRewardLikeButton"); } }
		public static string DailyRewardLikeFacebookWatchAdInfo { get { return Get("DailyRewardLikeFacebookWatchAdInfo"); } }
		/// <summary>
		/// Push-notification texts come as Subtitle and TickerText pairs here and for
		/// FbGoldReceived. Each half is its own entry.
		/// </summary>
		public static string DailyRewardPushNotificationSubtitle { get { return Get("DailyRewardPushNotificationSubtitle"); } }
		public static string DailyRewardPushNotificationTickerText { get { return Get("DailyRewardPushNotificationTickerText"); } }
		public static string DailyRewardWatchAdInfo { get { return Get("DailyRewardWatchAdInfo"); } }
		public static string DailyRewards { get { return Get("DailyRewards"); } }
		/// <summary>
		/// This text is fetched as a whole string. Any day count shown with it is not supplied by
		/// this getter.
		/// </summary>
		public static string DailyRewardsDaysInARow { get { return Get("DailyRewardsDaysInARow"); } }
		public static string DailyRewardsInfoText { get { return Get("DailyRewardsInfoText"); } }
		public static string Danish { get { return Get("Danish"); } }
		/// <summary>
		/// Day and Days are distinct entries. Nothing here chooses by count, so a caller showing 1
		/// or 3 must pick the accessor itself.
		/// </summary>
		public static string Day { get { return Get("Day"); } }
		public static string Days { get { return Get("Days"); } }
		public static string Defeat { get { return Get("Defeat"); } }
		/// <summary>
		/// The message and title are separate keys, and neither getter reads the other.
		/// </summary>
		public static string DefendAllianceHomePageMessage { get { return Get("DefendAllianceHomePageMessage"); } }
		public static string DefendAllianceHomePageTitle { get { return Get("DefendAllianceHomePageTitle"); } }
		/// <summary>
		/// Defender and DefenderName are independent keys, and "Defender" sorts first because it is
		/// a prefix of the longer key.
		/// </summary>
		public static string Defender { get { return Get("Defender"); } }
		public static string DefenderName { get { return Get("DefenderName"); } }
		public static string Delete { get { return Get("Delete"); } }
		public static string DeleteBookmarkConfirmation { get { return Get("DeleteBookmarkConfirmation"); } }
		public static string Demolish { get { return Get("Demolish"); } }
		public static string DemolishPopUpTitle { get { return Get("DemolishPopUpTitle"); } }
		public static string DemoteMembers { get { return Get("DemoteMembers"); } }
		public static string Destination { get { return Get("Destination"); } }
		public static string Disconnect { get { return Get("Disconnect"); } }
		public static string Downloading { get { return Get("Downloading"); } }
		public static string Dragon { get { return Get("Dragon"); } }
		public static string Draw { get { return Get("Draw"); } }
		public static string Duration { get { return Get("Duration"); } }
		public static string Dutch { get { return Get("Dutch"); } }
		/// <summary>
		/// Property and key both read EasterChestkDescription. Lookup matches the literal, so a
		/// differently spelled key would reach a different entry.
		/// </summary>
		public static string EasterChestTitle { get { return Get("EasterChestTitle"); } }
		public static string EasterChestkDescription { get { return Get("EasterChestkDescription"); } }
		public static string EasterGift { get { return Get("EasterGift"); } }
		public static string EasterPackDescription { get { return Get("EasterPackDescription"); } }
		public static string EasterPackTitle { get { return Get("EasterPackTitle"); } }
		public static string Economy { get { return Get("Economy"); } }
		public static string EditBookmarkPopupTitle { get { return Get("EditBookmarkPopupTitle"); } }
		/// <summary>
		/// A C# identifier cannot hold a space, so the property swaps it for an underscore while
		/// the key keeps it: "Email Registration". This is a separate entry from EmailRegistration
		/// two accessors down. It sorts first because a space (32) precedes 'A' (65).
		/// </summary>
		public static string Email_Registration { get { return Get("Email Registration"); } }
		public static string EmailAddressNotValid { get { return Get("EmailAddressNotValid"); } }
		public static string EmailRegistration { get { return Get("EmailRegistration"); } }
		public static string EmailRegistrationDescription { get { return Get("EmailRegistrationDescription"); } }
		/// <summary>
		/// The email validation popup has three texts, one for each element (Button, Description,
		/// Title), listed in ordinal key order rather than display order.
		/// </summary>
		public static string EmailValidationPopupButton { get { return Get("EmailValidationPopupButton"); } }
		public static string EmailValidationPopupDescription { get { return Get("EmailValidationPopupDescription"); } }
		public static string EmailValidationPopupTitle { get { return Get("EmailValidationPopupTitle"); } }
		/// <summary>
		/// Buildings use four keys each: LongDescription, Name, ShortDescription and Tip. The same
		/// quartet appears for Farm. A new building follows this pattern with four accessors.
		/// </summary>
		public static string EmbassyBuildingLongDescription { get { return Get("EmbassyBuildingLongDescription"); } }
		public static string EmbassyBuildingName { get { return Get("EmbassyBuildingName"); } }
		public static string EmbassyBuildingShortDescription { get { return Get("EmbassyBuildingShortDescription"); } }
		public static string EmbassyBuildingTip { get { return Get("EmbassyBuildingTip"); } }
		/// <summary>
		/// These Embassy entries are keyed apart from the building quartet, and each one is looked
		/// up on its own.
		/// </summary>
		public static string EmbassyJoinAlliance { get { return Get("EmbassyJoinAlliance"); } }
		public static string EmbassyMoreInformationToolTip { get { return Get("EmbassyMoreInformationToolTip"); } }
		public static string EmbassyNoBuildingMessage { get { return Get("EmbassyNoBuildingMessage"); } }
		public static string EmbassyNoBuildingTitle { get { return Get("EmbassyNoBuildingTitle"); } }
		public static string EndsIn { get { return Get("EndsIn"); } }
		public static string EnemyArmy { get { return Get("EnemyArmy"); } }
		public static string EnemyLord { get { return Get("EnemyLord"); } }
		public static string English { get { return Get("English"); } }
		/// <summary>
		/// The coordinate keys are plain text lookups. No coordinate is checked or formatted here.
		/// </summary>
		public static string EnterCityKingdomPop { get { return Get("EnterCityKingdomPop"); } }
		public static string EnterCoordinates { get { return Get("EnterCoordinates"); } }
		public static string EnterCouponMessage { get { return Get("EnterCouponMessage"); } }
		public static string EnterCouponTitle { get { return Get("EnterCouponTitle"); } }
		public static string EnterUserNewName { get { return Get("EnterUserNewName"); } }
		public static string EnterValidCoordinates { get { return Get("EnterValidCoordinates"); } }
		/// <summary>
		/// This key sorts here because it starts with "Ep", not beside DailyQuest. A search by
		/// prefix will miss it.
		/// </summary>
		public static string EpicDailyQuest { get { return Get("EpicDailyQuest"); } }
		/// <summary>
		/// The three hero-preset keys begin with EquipHeroPreset, so they sort before every key
		/// that begins with "Equipment".
		/// </summary>
		public static string EquipHeroPresetConfirmationDescription { get { return Get("EquipHeroPresetConfirmationDescription"); } }
		public static string EquipHeroPresetItem { get { return Get("EquipHeroPresetItem"); } }
		public static string EquipHeroPresetItemDescription { get { return Get("EquipHeroPresetItemDescription"); } }
		public static string EquipmentChestDescription { get { return Get("EquipmentChestDescription"); } }
		public static string EquipmentEquipButton { get { return Get("EquipmentEquipButton"); } }
		public static string EquipmentItemReceived { get { return Get("EquipmentItemReceived"); } }
		public static string EquipmentItemReceivedInfo { get { return Get("EquipmentItemReceivedInfo"); } }
		public static string EquipmentMenuTip { get { return Get("EquipmentMenuTip"); } }
		public static string EquipmentNoEquipmentText { get { return Get("EquipmentNoEquipmentText"); } }
		public static string EquipmentOrSkillsMissingNotification { get { return Get("EquipmentOrSkillsMissingNotification"); } }
		public static string EquipmentRemoveButton { get { return Get("EquipmentRemoveButton"); } }
		public static string EquipmentReportDescription { get { return Get("EquipmentReportDescription"); } }
		public static string EquipmentReportTitle { get { return Get("EquipmentReportTitle"); } }
		/// <summary>
		/// The six slot-type keys use lowercase suffixes: accessory, bodyarmor, boots, gauntlets,
		/// helmet and weapon. These are the same suffixes as the numbered Equipment_ series further
		/// down, so both lists change together when a slot kind is added.
		/// </summary>
		public static string EquipmentType_accessory { get { return Get("EquipmentType_accessory"); } }
		public static string EquipmentType_bodyarmor { get { return Get("EquipmentType_bodyarmor"); } }
		public static string EquipmentType_boots { get { return Get("EquipmentType_boots"); } }
		public static string EquipmentType_gauntlets { get { return Get("EquipmentType_gauntlets"); } }
		public static string EquipmentType_helmet { get { return Get("EquipmentType_helmet"); } }
		public static string EquipmentType_weapon { get { return Get("EquipmentType_weapon"); } }
		/// <summary>
		/// The EquipmentUpgrade keys sort before the Equipment_ series because 'U' (85) precedes
		/// '_' (95).
		/// </summary>
		public static string EquipmentUpgradeInProgressButton { get { return Get("EquipmentUpgradeInProgressButton"); } }
		public static string EquipmentUpgradeInProgressPopupDescription { get { return Get("EquipmentUpgradeInProgressPopupDescription"); } }
		public static string EquipmentUpgradeInProgressPopupTitle { get { return Get("EquipmentUpgradeInProgressPopupTitle"); } }
		public static string EquipmentUpgradeProcessBar { get { return Get("EquipmentUpgradeProcessBar"); } }
		/// <summary>
		/// Each upgrade message comes twice: a Notification pair and a PushNotification pair. Each
		/// Title and its text are separate lookups.
		/// </summary>
		public static string EquipmentUpgradedNotificationDescription { get { return Get("EquipmentUpgradedNotificationDescription"); } }
		public static string EquipmentUpgradedNotificationTitle { get { return Get("EquipmentUpgradedNotificationTitle"); } }
		public static string EquipmentUpgradedPushNotificationTickerText { get { return Get("EquipmentUpgradedPushNotificationTickerText"); } }
		public static string EquipmentUpgradedPushNotificationTitle { get { return Get("EquipmentUpgradedPushNotificationTitle"); } }
		/// <summary>
		/// Numbered items run 1 to 6 for each of the six kinds, for 36 accessors in all. For
		/// example, Equipment_boots3 reads key "Equipment_boots3". An index of 7 has no accessor,
		/// so a seventh item needs new accessors for every kind that gains one.
		/// </summary>
		public static string Equipment_accessory1 { get { return Get("Equipment_accessory1"); } }
		public static string Equipment_accessory2 { get { return Get("Equipment_accessory2"); } }
		public static string Equipment_accessory3 { get { return Get("Equipment_accessory3"); } }
		public static string Equipment_accessory4 { get { return Get("Equipment_accessory4"); } }
		public static string Equipment_accessory5 { get { return Get("Equipment_accessory5"); } }
		public static string Equipment_accessory6 { get { return Get("Equipment_accessory6"); } }
		public static string Equipment_bodyarmor1 { get { return Get("Equipment_bodyarmor1"); } }
		public static string Equipment_bodyarmor2 { get { return Get("Equipment_bodyarmor2"); } }
		public static string Equipment_bodyarmor3 { get { return Get("Equipment_bodyarmor3"); } }
		public static string Equipment_bodyarmor4 { get { return Get("Equipment_bodyarmor4"); } }
		public static string Equipment_bodyarmor5 { get { return Get("Equipment_bodyarmor5"); } }
		public static string Equipment_bodyarmor6 { get { return Get("Equipment_bodyarmor6"); } }
		public static string Equipment_boots1 { get { return Get("Equipment_boots1"); } }
		public static string Equipment_boots2 { get { return Get("Equipment_boots2"); } }
		public static string Equipment_boots3 { get { return Get("Equipment_boots3"); } }
		public static string Equipment_boots4 { get { return Get("Equipment_boots4"); } }
		public static string Equipment_boots5 { get { return Get("Equipment_boots5"); } }
		public static string Equipment_boots6 { get { return Get("Equipment_boots6"); } }
		public static string Equipment_gauntlets1 { get { return Get("Equipment_gauntlets1"); } }
		public static string Equipment_gauntlets2 { get { return Get("Equipment_gauntlets2"); } }
		public static string Equipment_gauntlets3 { get { return Get("Equipment_gauntlets3"); } }
		public static string Equipment_gauntlets4 { get { return Get("Equipment_gauntlets4"); } }
		public static string Equipment_gauntlets5 { get { return Get("Equipment_gauntlets5"); } }
		public static string Equipment_gauntlets6 { get { return Get("Equipment_gauntlets6"); } }
		public static string Equipment_helmet1 { get { return Get("Equipment_helmet1"); } }
		public static string Equipment_helmet2 { get { return Get("Equipment_helmet2"); } }
		public static string Equipment_helmet3 { get { return Get("Equipment_helmet3"); } }
		public static string Equipment_helmet4 { get { return Get("Equipment_helmet4"); } }
		public static string Equipment_helmet5 { get { return Get("Equipment_helmet5"); } }
		public static string Equipment_helmet6 { get { return Get("Equipment_helmet6"); } }
		public static string Equipment_weapon1 { get { return Get("Equipment_weapon1"); } }
		public static string Equipment_weapon2 { get { return Get("Equipment_weapon2"); } }
		public static string Equipment_weapon3 { get { return Get("Equipment_weapon3"); } }
		public static string Equipment_weapon4 { get { return Get("Equipment_weapon4"); } }
		public static string Equipment_weapon5 { get { return Get("Equipment_weapon5"); } }
		public static string Equipment_weapon6 { get { return Get("Equipment_weapon6"); } }
		/// <summary>
		/// This key follows Equipment_weapon6 rather than preceding the series, because '_' (95)
		/// precedes 's' (115).
		/// </summary>
		public static string EquipmentsRequired { get { return Get("EquipmentsRequired"); } }
		/// <summary>
		/// The plain Error key sorts before the ErrorWindow and ErrorWonder keys because it is a
		/// prefix of them.
		/// </summary>
		public static string Error { get { return Get("Error"); } }
		public static string ErrorWindowCollectDailyBonus { get { return Get("ErrorWindowCollectDailyBonus"); } }
		/// <summary>
		/// Each ErrorWonder key is a separate fixed message. None takes arguments through these
		/// getters.
		/// </summary>
		public static string ErrorWonderAlreadyConquered { get { return Get("ErrorWonderAlreadyConquered"); } }
		public static string ErrorWonderAlreadyHeroInside { get { return Get("ErrorWonderAlreadyHeroInside"); } }
		public static string ErrorWonderAlreadyRallied { get { return Get("ErrorWonderAlreadyRallied"); } }
		public static string ErrorWonderCapacity { get { return Get("ErrorWonderCapacity"); } }
		public static string ErrorWonderKingCannotLeaveAlliance { get { return Get("ErrorWonderKingCannotLeaveAlliance"); } }
		public static string ErrorWonderKingCannotShield { get { return Get("ErrorWonderKingCannotShield"); } }
		public static string ErrorWonderLost { get { return Get("ErrorWonderLost"); } }
		public static string ErrorWonderReinforceLimit { get { return Get("ErrorWonderReinforceLimit"); } }
		public static string EstimatedTroopsScoutReport { get { return Get("EstimatedTroopsScoutReport"); } }
		public static string Estonian { get { return Get("Estonian"); } }
		public static string Event { get { return Get("Event"); } }
		/// <summary>
		/// The event task keys name resources and actions: food, iron, silver, stone, wood,
		/// monsters and power. Each one is an independent lookup.
		/// </summary>
		public static string EventConstructionPower { get { return Get("EventConstructionPower"); } }
		public static string EventDefeatMonster { get { return Get("EventDefeatMonster"); } }
		public static string EventGatherFood { get { return Get("EventGatherFood"); } }
		public static string EventGatherIron { get { return Get("EventGatherIron"); } }
		public static string EventGatherSilver { get { return Get("EventGatherSilver"); } }
		public static string EventGatherStone { get { return Get("EventGatherStone"); } }
		public static string EventGatherWood { get { return Get("EventGatherWood"); } }
		public static string EventHistory { get { return Get("EventHistory"); } }
		public static string EventHistoryButton { get { return Get("EventHistoryButton"); } }
		/// <summary>
		/// Tiered keys run 1 to 4 for Injure, Kill and Train, for 12 accessors in all. A fifth tier
		/// needs three new accessors, one for each series.
		/// </summary>
		public static string EventInjureTier1 { get { return Get("EventInjureTier1"); } }
		public static string EventInjureTier2 { get { return Get("EventInjureTier2"); } }
		public static string EventInjureTier3 { get { return Get("EventInjureTier3"); } }
		public static string EventInjureTier4 { get { return Get("EventInjureTier4"); } }
		public static string EventKillTier1 { get { return Get("EventKillTier1"); } }
		public static string EventKillTier2 { get { return Get("EventKillTier2"); } }
		public static string EventKillTier3 { get { return Get("EventKillTier3"); } }
		public static string EventKillTier4 { get { return Get("EventKillTier4"); } }
		public static string EventLeaders { get { return Get("EventLeaders"); } }
		public static string EventLeadersDescription { get { return Get("EventLeadersDescription"); } }
		/// <summary>
		/// The EventName keys cover six event kinds: Build, Challenge, Gather, Kill, Research and
		/// Train.
		/// </summary>
		public static string EventNameBuild { get { return Get("EventNameBuild"); } }
		public static string EventNameChallenge { get { return Get("EventNameChallenge"); } }
		public static string EventNameGather { get { return Get("EventNameGather"); } }
		public static string EventNameKill { get { return Get("EventNameKill"); } }
		public static string EventNameResearch { get { return Get("EventNameResearch"); } }
		public static string EventNameTrain { get { return Get("EventNameTrain"); } }
		/// <summary>
		/// Prize texts come in general and Top100 variants. EventPrizeMessageSubtitleTop100 sorts
		/// right after EventPrizeMessageSubtitle because it extends that key.
		/// EventPrizeTop100Message sorts after EventPrizeMessageTitleTop100 because 'T' follows
		/// 'M'.
		/// </summary>
		public static string EventPrizeMessage { get { return Get("EventPrizeMessage"); } }
		public static string EventPrizeMessageSubtitle { get { return Get("EventPrizeMessageSubtitle"); } }
		public static string EventPrizeMessageSubtitleTop100 { get { return Get("EventPrizeMessageSubtitleTop100"); } }
		public static string EventPrizeMessageTitle { get { return Get("EventPrizeMessageTitle"); } }
		public static string EventPrizeMessageTitleTop100 { get { return Get("EventPrizeMessageTitleTop100"); } }
		public static string EventPrizeTop100Message { get { return Get("EventPrizeTop100Message"); } }
		public static string EventResearchPower { get { return Get("EventResearchPower"); } }
		public static string EventTooltip { get { return Get("EventTooltip"); } }
		public static string EventTrainTier1 { get { return Get("EventTrainTier1"); } }
		public static string EventTrainTier2 { get { return Get("EventTrainTier2"); } }
		public static string EventTrainTier3 { get { return Get("EventTrainTier3"); } }
		public static string EventTrainTier4 { get { return Get("EventTrainTier4"); } }
		public static string Events { get { return Get("Events"); } }
		/// <summary>
		/// The difficulty keys are in alphabetical order (Easy, Hard, Impossible, Normal), not in
		/// order of severity. Code that needs them ranked must set that order itself.
		/// </summary>
		public static string EventsDifficulty { get { return Get("EventsDifficulty"); } }
		public static string EventsDifficultyEasy { get { return Get("EventsDifficultyEasy"); } }
		public static string EventsDifficultyHard { get { return Get("EventsDifficultyHard"); } }
		public static string EventsDifficultyImpossible { get { return Get("EventsDifficultyImpossible"); } }
		public static string EventsDifficultyNormal { get { return Get("EventsDifficultyNormal"); } }
		public static string EventsWindowTitle { get { return Get("EventsWindowTitle"); } }
		public static string Excalibur { get { return Get("Excalibur"); } }
		/// <summary>
		/// The two expired-gift entries are separate keys, and neither getter derives one from the
		/// other.
		/// </summary>
		public static string ExpiredAllianceGift { get { return Get("ExpiredAllianceGift"); } }
		public static string ExpiredGoldGift { get { return Get("ExpiredGoldGift"); } }
		public static string ExpiresIn { get { return Get("ExpiresIn"); } }
		public static string ExtraMarchCapacity { get { return Get("ExtraMarchCapacity"); } }
		/// <summary>
		/// Facebook texts run from the bare key "Facebook" through FacebookSelectAccountInfoGold.
		/// FailedConnectedFacebook sits after them because it starts with "Fai".
		/// </summary>
		public static string Facebook { get { return Get("Facebook"); } }
		public static string FacebookAccount { get { return Get("FacebookAccount"); } }
		public static string FacebookConnect { get { return Get("FacebookConnect"); } }
		public static string FacebookConnectedSuccesfulInfo1 { get { return Get("FacebookConnectedSuccesfulInfo1"); } }
		public static string FacebookFailToConnectfulInfo1 { get { return Get("FacebookFailToConnectfulInfo1"); } }
		public static string FacebookInviteText { get { return Get("FacebookInviteText"); } }
		public static string FacebookInviteTitle { get { return Get("FacebookInviteTitle"); } }
		public static string FacebookLogin { get { return Get("FacebookLogin"); } }
		public static string FacebookModalInfo2 { get { return Get("FacebookModalInfo2"); } }
		public static string FacebookSelectAccountInfoGold { get { return Get("FacebookSelectAccountInfoGold"); } }
		/// <summary>
		/// The two failure keys differ only by platform name. Each is its own entry.
		/// </summary>
		public static string FailedConnectedFacebook { get { return Get("FailedConnectedFacebook"); } }
		public static string FailedConnectedGooglePlay { get { return Get("FailedConnectedGooglePlay"); } }
		/// <summary>
		/// A C# identifier cannot hold a hyphen, so the property swaps it for an underscore while
		/// the key keeps "Fantasque-Bold". Fantasque_Regular follows the same rule.
		/// </summary>
		public static string Fantasque_Bold { get { return Get("Fantasque-Bold"); } }
		public static string Fantasque_Regular { get { return Get("Fantasque-Regular"); } }
		public static string FarmBuildingLongDescription { get { return Get("FarmBuildingLongDescription"); } }
		public static string FarmBuildingName { get { return Get("FarmBuildingName"); } }
		public static string FarmBuildingShortDescription { get { return Get("FarmBuildingShortDescription"); } }
		public static string FarmBuildingTip { get { return Get("FarmBuildingTip"); } }
		public static string Faroese { get { return Get("Faroese"); } }
		/// <summary>
		/// Keys starting with "Fb" follow "Faroese" because 'b' follows 'a'. They come before
		/// "FieldIsEmpty" because 'b' precedes 'i'.
		/// </summary>
		public static string FbGoldReceivedPushNotificationSubtitle { get { return Get("FbGoldReceivedPushNotificationSubtitle"); } }
		public static string FbGoldReceivedPushNotificationTickerText { get { return Get("FbGoldReceivedPushNotificationTickerText"); } }
		/// <summary>
		/// FieldIsEmpty and FieldsEmpty are separate entries. FieldIsEmpty sorts first because 'I'
		/// (73) precedes 's' (115).
		/// </summary>
		public static string FieldIsEmpty { get { return Get("FieldIsEmpty"); } }
		public static string FieldsEmpty { get { return Get("FieldsEmpty"); } }
		public static string Finnish { get { return Get("Finnish"); } }
		public static string FirstKillMessage { get { return Get("FirstKillMessage"); } }
		public static string FirstKillMessageTitle { get { return Get("FirstKillMessageTitle"); } }
		/// <summary>
		/// This key starts with "FlagEvent", not "Flags", so it sorts before Flags: 'E' (69)
		/// precedes 's' (115).
		/// </summary>
		public static string FlagEventHistoryTop10Players { get { return Get("FlagEventHistoryTop10Players"); } }
		public static string Flags { get { return Get("Flags"); } }
		public static string FlagsAvailable { get { return Get("FlagsAvailable"); } }
		/// <summary>
		/// The flag requirement keys (Build/Research, DefeatMonster, Gather) are independent, and
		/// none is combined with another here.
		/// </summary>
		public static string FlagsBuildResearchRequirement { get { return Get("FlagsBuildResearchRequirement"); } }
		/// <summary>
		/// The faction-choice keys are two numbered info texts and a title. They are looked up
		/// separately, so the caller decides how they are joined.
		/// </summary>
		public static string FlagsChooseFactionInfo1 { get { return Get("FlagsChooseFactionInfo1"); } }
		public static string FlagsChooseFactionInfo2 { get { return Get("FlagsChooseFactionInfo2"); } }
		public static string FlagsChooseFactionTitle { get { return Get("FlagsChooseFactionTitle"); } }
		public static string FlagsDefeatMonsterRequirement { get { return Get("FlagsDefeatMonsterRequirement"); } }
		public static string FlagsEventFinished { get { return Get("FlagsEventFinished"); } }
		/// <summary>
		/// The FlagsEventTab keys are grouped by section name. Each section's Info and Title
		/// entries are separate lookups.
		/// </summary>
		public static string FlagsEventTabContestedRegions { get { return Get("FlagsEventTabContestedRegions"); } }
		public static string FlagsEventTabHowToScoreFlagsInfo { get { return Get("FlagsEventTabHowToScoreFlagsInfo"); } }
		public static string FlagsEventTabHowToScoreFlagsTitle { get { return Get("FlagsEventTabHowToScoreFlagsTitle"); } }
		public static string FlagsEventTabMapSectionInfo { get { return Get("FlagsEventTabMapSectionInfo"); } }
		public static string FlagsEventTabMapSectionTitle { get { return Get("FlagsEventTabMapSectionTitle"); } }
		public static string FlagsEventTabMyFlagsSectionInfo { get { return Get("FlagsEventTabMyFlagsSectionInfo"); } }
		public static string FlagsEventTabMyFlagsSectionTitle { get { return Get("FlagsEventTabMyFlagsSectionTitle"); } }
		public static string FlagsEventTabPrizesInfo { get { return Get("FlagsEventTabPrizesInfo"); } }
		public static string FlagsEventTabTop100Info { get { return Get("FlagsEventTabTop100Info"); } }
		/// <summary>
		/// Losers sorts before Winners, and both follow Top100Info because 'I' precedes 'L'.
		/// </summary>
		public static string FlagsEventTabTop100Losers { get { return Get("FlagsEventTabTop100Losers"); } }
		public static string FlagsEventTabTop100Winners { get { return Get("FlagsEventTabTop100Winners"); } }
		public static string FlagsEventTabWarStatusSectionTitle { get { return Get("FlagsEventTabWarStatusSectionTitle"); } }
		/// <summary>
		/// The winning-faction prize texts are two numbered infos and a title. Each is fetched
		/// independently.
		/// </summary>
		public static string FlagsEventTabWinningFactionPrizeInfo1 { get { return Get("FlagsEventTabWinningFactionPrizeInfo1"); } }
		public static string FlagsEventTabWinningFactionPrizeInfo2 { get { return Get("FlagsEventTabWinningFactionPrizeInfo2"); } }
		public static string FlagsEventTabWinningFactionPrizeTitle { get { return Get("FlagsEventTabWinningFactionPrizeTitle"); } }
		/// <summary>
		/// The faction keys are fixed text lookups. Which faction a player belongs to is not
		/// decided here.
		/// </summary>
		public static string FlagsFactionAllies { get { return Get("FlagsFactionAllies"); } }
		public static string FlagsFactionAxis { get { return Get("FlagsFactionAxis"); } }
		public static string FlagsFactionKingdom { get { return Get("FlagsFactionKingdom"); } }
		public static string FlagsFactionMultipleKingdoms { get { return Get("FlagsFactionMultipleKingdoms"); } }
		public static string FlagsGatherRequirement { get { return Get("FlagsGatherRequirement"); } }
		public static string FlagsGoToMapButton { get { return Get("FlagsGoToMapButton"); } }
		/// <summary>
		/// The HowItWorksText keys sort before the WarRules keys because 'T' (84) precedes 'W'
		/// (87).
		/// </summary>
		public static string FlagsHowItWorksText1 { get { return Get("FlagsHowItWorksText1"); } }
		public static string FlagsHowItWorksText2 { get { return Get("FlagsHowItWorksText2"); } }
		public static string FlagsHowItWorksWarRulesInfo1 { get { return Get("FlagsHowItWorksWarRulesInfo1"); } }
		public static string FlagsHowItWorksWarRulesInfo2 { get { return Get("FlagsHowItWorksWarRulesInfo2"); } }
		/// <summary>
		/// Info2bis sorts between Info2 and Info3 because it extends the key
		/// "FlagsHowItWorksWarRulesInfo2". The WarRules title comes last because 'T' follows 'I'.
		/// </summary>
		public static string FlagsHowItWorksWarRulesInfo2bis { get { return Get("FlagsHowItWorksWarRulesInfo2bis"); } }
		public static string FlagsHowItWorksWarRulesInfo3 { get { return Get("FlagsHowItWorksWarRulesInfo3"); } }
		public static string FlagsHowItWorksWarRulesInfo4 { get { return Get("FlagsHowItWorksWarRulesInfo4"); } }
		public static string FlagsHowItWorksWarRulesTitle { get { return Get("FlagsHowItWorksWarRulesTitle"); } }
	}
}
