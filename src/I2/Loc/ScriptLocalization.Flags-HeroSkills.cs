/*
 * Turns text keys into static read-only properties of ScriptLocalization. Each getter passes one
 * fixed key literal to Get and returns whatever Get gives back. Nothing is stored or cached here,
 * so every read is a fresh Get call and callers need no particular call order. In each accessor
 * the key literal is spelled the same as the property name, which lets code find a term by its
 * name. The literal, not the property name, is what gets looked up. Accessors are listed in
 * ordinal character order of their names, so a new one is placed by comparing character codes.
 */
namespace I2.Loc
{
	public static partial class ScriptLocalization
	{
		/// <summary>
		/// Like every accessor below, this has only a getter, so callers can read it but never
		/// assign it. Being static, it is read through the class name with no instance.
		/// </summary>
		public static string FlagsInjureRequirement
		{
			get
			{
				// The string passed to Get is the lookup key. Renaming the property leaves this
				// string untouched, so the name and the literal must be edited together to stay
				// identical.
				return Get("FlagsInjureRequirement");
			}
		}
		/// <summary>
		/// This sits with FlagsInjureRequirement and FlagsTrainRequirement, but each of the three
		/// passes its own literal, so their texts are looked up independently and editing one term
		/// leaves the others unchanged.
		/// </summary>
		public static string FlagsKillRequirement
		{
			get
			{
				// The literal is fixed at compile time. A typo here is not caught by the compiler,
				// because any string is a valid argument; only the property name is checked where
				// callers use it.
				return Get("FlagsKillRequirement");
			}
		}
		public static string FlagsLoser
		{
			get
			{
				return Get("FlagsLoser");
			}
		}
		public static string FlagsPlaceFlagsButton
		{
			get
			{
				return Get("FlagsPlaceFlagsButton");
			}
		}
		/// <summary>
		/// The region entries run A1, A10, A11, A12, A2 and so on up to A9, because names are
		/// ordered by character codes. A1 is a prefix of A10, so it comes first. At the position
		/// after the shared FlagsRegionA prefix, '1' (49) ranks ahead of '2' (50).
		/// </summary>
		public static string FlagsRegionA1
		{
			get
			{
				// Each region accessor repeats this pattern with its own suffix. A thirteenth
				// region would need a new property whose literal is FlagsRegionA13, placed between
				// A12 and A2 to keep the order.
				return Get("FlagsRegionA1");
			}
		}
		public static string FlagsRegionA10
		{
			get
			{
				return Get("FlagsRegionA10");
			}
		}
		public static string FlagsRegionA11
		{
			get
			{
				return Get("FlagsRegionA11");
			}
		}
		public static string FlagsRegionA12
		{
			get
			{
				return Get("FlagsRegionA12");
			}
		}
		/// <summary>
		/// A2 follows A12 here, not A1. Comparing FlagsRegionA12 with FlagsRegionA2, the character
		/// after 'A' is '1' (49) against '2' (50), so every two-digit name that starts with 1 sorts
		/// ahead of it.
		/// </summary>
		public static string FlagsRegionA2
		{
			get
			{
				return Get("FlagsRegionA2");
			}
		}
		public static string FlagsRegionA3
		{
			get
			{
				return Get("FlagsRegionA3");
			}
		}
		public static string FlagsRegionA4
		{
			get
			{
				return Get("FlagsRegionA4");
			}
		}
		public static string FlagsRegionA5
		{
			get
			{
				return Get("FlagsRegionA5");
			}
		}
		public static string FlagsRegionA6
		{
			get
			{
				return Get("FlagsRegionA6");
			}
		}
		public static string FlagsRegionA7
		{
			get
			{
				return Get("FlagsRegionA7");
			}
		}
		public static string FlagsRegionA8
		{
			get
			{
				return Get("FlagsRegionA8");
			}
		}
		public static string FlagsRegionA9
		{
			get
			{
				return Get("FlagsRegionA9");
			}
		}
		/// <summary>
		/// The X series mirrors the A series one for one, from X1 through X12, with the same
		/// ordering. The letter is part of the key, so FlagsRegionX5 and FlagsRegionA5 are separate
		/// lookups that can return different texts.
		/// </summary>
		public static string FlagsRegionX1
		{
			get
			{
				return Get("FlagsRegionX1");
			}
		}
		/// <summary>
		/// As in the A series, X10 comes straight after X1 because X1 is a prefix of X10 in the
		/// ordering.
		/// </summary>
		public static string FlagsRegionX10
		{
			get
			{
				return Get("FlagsRegionX10");
			}
		}
		public static string FlagsRegionX11
		{
			get
			{
				return Get("FlagsRegionX11");
			}
		}
		public static string FlagsRegionX12
		{
			get
			{
				return Get("FlagsRegionX12");
			}
		}
		public static string FlagsRegionX2
		{
			get
			{
				return Get("FlagsRegionX2");
			}
		}
		public static string FlagsRegionX3
		{
			get
			{
				return Get("FlagsRegionX3");
			}
		}
		public static string FlagsRegionX4
		{
			get
			{
				return Get("FlagsRegionX4");
			}
		}
		public static string FlagsRegionX5
		{
			get
			{
				return Get("FlagsRegionX5");
			}
		}
		public static string FlagsRegionX6
		{
			get
			{
				return Get("FlagsRegionX6");
			}
		}
		public static string FlagsRegionX7
		{
			get
			{
				return Get("FlagsRegionX7");
			}
		}
		public static string FlagsRegionX8
		{
			get
			{
				return Get("FlagsRegionX8");
			}
		}
		public static string FlagsRegionX9
		{
			get
			{
				return Get("FlagsRegionX9");
			}
		}
		/// <summary>
		/// FlagsRoundFinished comes before FlagsRounds because, after the shared FlagsRound prefix,
		/// 'F' (70) is lower than 's' (115).
		/// </summary>
		public static string FlagsRoundFinished
		{
			get
			{
				return Get("FlagsRoundFinished");
			}
		}
		public static string FlagsRounds
		{
			get
			{
				return Get("FlagsRounds");
			}
		}
		/// <summary>
		/// The two stats-tab keys sort by the character after FlagsStatsTab: 'R' (82) in
		/// RegionsControlled is lower than 'T' (84) in Title.
		/// </summary>
		public static string FlagsStatsTabRegionsControlled
		{
			get
			{
				return Get("FlagsStatsTabRegionsControlled");
			}
		}
		public static string FlagsStatsTabTitle
		{
			get
			{
				return Get("FlagsStatsTabTitle");
			}
		}
		public static string FlagsTrainRequirement
		{
			get
			{
				return Get("FlagsTrainRequirement");
			}
		}
		/// <summary>
		/// FlagsVersus, FlagsWinner, FlagsWorldDomination and FlagsYourFaction close the Flags
		/// group in V, W, W, Y order. Within the W pair, 'i' (105) sorts before 'o' (111).
		/// </summary>
		public static string FlagsVersus
		{
			get
			{
				return Get("FlagsVersus");
			}
		}
		public static string FlagsWinner
		{
			get
			{
				return Get("FlagsWinner");
			}
		}
		public static string FlagsWorldDomination
		{
			get
			{
				return Get("FlagsWorldDomination");
			}
		}
		public static string FlagsYourFaction
		{
			get
			{
				return Get("FlagsYourFaction");
			}
		}
		/// <summary>
		/// The Food entries start a group that the shown order puts after all Flags names, since
		/// 'o' (111) in Food is higher than 'l' (108) in Flags.
		/// </summary>
		public static string FoodCapacity
		{
			get
			{
				return Get("FoodCapacity");
			}
		}
		public static string FoodProduction
		{
			get
			{
				return Get("FoodProduction");
			}
		}
		/// <summary>
		/// Each Food accessor passes its own literal, so FoodCapacity, FoodProduction and
		/// FoodResource can carry unrelated texts even though their names share a prefix.
		/// </summary>
		public static string FoodResource
		{
			get
			{
				return Get("FoodResource");
			}
		}
		/// <summary>
		/// ForgotPassword, ForgotPasswordFailed and ForgotPasswordSuccesful are three separate
		/// keys. The shortest sorts first because it is a prefix of the other two.
		/// </summary>
		public static string ForgotPassword
		{
			get
			{
				return Get("ForgotPassword");
			}
		}
		public static string ForgotPasswordFailed
		{
			get
			{
				return Get("ForgotPasswordFailed");
			}
		}
		public static string ForgotPasswordSuccesful
		{
			get
			{
				// The literal must match the term name character for character as written here,
				// including its spelling. Changing only the property name or only the string makes
				// the two diverge.
				return Get("ForgotPasswordSuccesful");
			}
		}
		public static string ForumMenu
		{
			get
			{
				return Get("ForumMenu");
			}
		}
		/// <summary>
		/// Free is a prefix of FreeGiftsFromMembers, FreeGold and the other Free entries, so it
		/// sorts ahead of them. Its result is separate from all of theirs.
		/// </summary>
		public static string Free
		{
			get
			{
				return Get("Free");
			}
		}
		public static string FreeGiftsFromMembers
		{
			get
			{
				return Get("FreeGiftsFromMembers");
			}
		}
		public static string FreeGold
		{
			get
			{
				return Get("FreeGold");
			}
		}
		/// <summary>
		/// FreeGoldReceived follows FreeGold because FreeGold is its prefix. Both are independent
		/// lookups.
		/// </summary>
		public static string FreeGoldReceived
		{
			get
			{
				return Get("FreeGoldReceived");
			}
		}
		public static string FreeSpeedUp
		{
			get
			{
				return Get("FreeSpeedUp");
			}
		}
		public static string FreeSpeedUpAvailableSpeedUpWindow
		{
			get
			{
				return Get("FreeSpeedUpAvailableSpeedUpWindow");
			}
		}
		/// <summary>
		/// The language-named accessors such as French, German, Greek and Hebrew work exactly like
		/// the others. This getter only passes the literal French to Get and returns the result.
		/// </summary>
		public static string French
		{
			get
			{
				return Get("French");
			}
		}
		/// <summary>
		/// FrequentlyAskedQuestionsSubtitle follows French because the character after Fr is 'e'
		/// (101) in both, and the next one decides: 'n' (110) is lower than 'q' (113).
		/// </summary>
		public static string FrequentlyAskedQuestionsSubtitle
		{
			get
			{
				return Get("FrequentlyAskedQuestionsSubtitle");
			}
		}
		public static string FriendIDSubtitle
		{
			get
			{
				return Get("FriendIDSubtitle");
			}
		}
		public static string FriendIDTitle
		{
			get
			{
				return Get("FriendIDTitle");
			}
		}
		public static string FriendSentGold
		{
			get
			{
				return Get("FriendSentGold");
			}
		}
		public static string GameOptionsMenu
		{
			get
			{
				return Get("GameOptionsMenu");
			}
		}
		public static string GameProgress
		{
			get
			{
				return Get("GameProgress");
			}
		}
		/// <summary>
		/// This returns the text stored under the key GameVersion. The getter itself reads no build
		/// information; it only performs the same Get call as its neighbours.
		/// </summary>
		public static string GameVersion
		{
			get
			{
				return Get("GameVersion");
			}
		}
		public static string GarrisonJoinAlliance
		{
			get
			{
				return Get("GarrisonJoinAlliance");
			}
		}
		public static string GatherExtraInfo
		{
			get
			{
				return Get("GatherExtraInfo");
			}
		}
		/// <summary>
		/// The two GatherMarchReturnPushNotification keys differ only in their last word. Subtitle
		/// sorts before TickerText because 'S' (83) is lower than 'T' (84).
		/// </summary>
		public static string GatherMarchReturnPushNotificationSubtitle
		{
			get
			{
				return Get("GatherMarchReturnPushNotificationSubtitle");
			}
		}
		public static string GatherMarchReturnPushNotificationTickerText
		{
			get
			{
				return Get("GatherMarchReturnPushNotificationTickerText");
			}
		}
		public static string GatherModalInfo
		{
			get
			{
				return Get("GatherModalInfo");
			}
		}
		public static string GatherReturnMessage
		{
			get
			{
				return Get("GatherReturnMessage");
			}
		}
		/// <summary>
		/// Gathering comes after GatherReturnMessage because, after the shared Gather prefix, 'R'
		/// (82) is lower than 'i' (105). Gathering then precedes GatheringAt, of which it is a
		/// prefix.
		/// </summary>
		public static string Gathering
		{
			get
			{
				return Get("Gathering");
			}
		}
		public static string GatheringAt
		{
			get
			{
				return Get("GatheringAt");
			}
		}
		public static string German
		{
			get
			{
				return Get("German");
			}
		}
		/// <summary>
		/// GetFreeSpeedUpTimers and GetItem sort by their fourth character, 'F' (70) before 'I'
		/// (73). The leading Get is part of the key text, not a call.
		/// </summary>
		public static string GetFreeSpeedUpTimers
		{
			get
			{
				return Get("GetFreeSpeedUpTimers");
			}
		}
		public static string GetItem
		{
			get
			{
				return Get("GetItem");
			}
		}
		public static string Gift
		{
			get
			{
				return Get("Gift");
			}
		}
		/// <summary>
		/// The Gift accessors are ordered by the characters after Gift. For example, GiftAgainIn
		/// ('A', 65) comes before GiftAll because the next characters are 'g' (103) and 'l' (108).
		/// </summary>
		public static string GiftAgainIn
		{
			get
			{
				return Get("GiftAgainIn");
			}
		}
		public static string GiftAll
		{
			get
			{
				return Get("GiftAll");
			}
		}
		public static string GiftExpiresIn
		{
			get
			{
				return Get("GiftExpiresIn");
			}
		}
		public static string GiftFriends
		{
			get
			{
				return Get("GiftFriends");
			}
		}
		public static string GiftLevel
		{
			get
			{
				return Get("GiftLevel");
			}
		}
		public static string GiftNotCollectedText
		{
			get
			{
				return Get("GiftNotCollectedText");
			}
		}
		public static string GiftOpenedTitle
		{
			get
			{
				return Get("GiftOpenedTitle");
			}
		}
		public static string GiftYourFriends
		{
			get
			{
				return Get("GiftYourFriends");
			}
		}
		public static string GiftYourFriendsInfoTip
		{
			get
			{
				return Get("GiftYourFriendsInfoTip");
			}
		}
		/// <summary>
		/// Gifts comes after GiftYourFriendsInfoTip, not next to Gift. At the character after Gift,
		/// 'Y' (89) is lower than 's' (115), and every upper-case letter ranks below every
		/// lower-case one.
		/// </summary>
		public static string Gifts
		{
			get
			{
				return Get("Gifts");
			}
		}
		public static string GiftsCollectedLimit
		{
			get
			{
				return Get("GiftsCollectedLimit");
			}
		}
		public static string GoTo
		{
			get
			{
				return Get("GoTo");
			}
		}
		public static string GoToCoordinates
		{
			get
			{
				return Get("GoToCoordinates");
			}
		}
		public static string GoToMyCityButtonCastlePopUp
		{
			get
			{
				return Get("GoToMyCityButtonCastlePopUp");
			}
		}
		/// <summary>
		/// Gold is a prefix of every Gold entry that follows, so it sorts first among them.
		/// </summary>
		public static string Gold
		{
			get
			{
				return Get("Gold");
			}
		}
		/// <summary>
		/// The digits are simply part of the key literal. Gold100 is looked up as an ordinary
		/// string, and this code gives the number no meaning of its own.
		/// </summary>
		public static string Gold100
		{
			get
			{
				return Get("Gold100");
			}
		}
		public static string GoldGatherModalInfo
		{
			get
			{
				return Get("GoldGatherModalInfo");
			}
		}
		public static string GoldGatherModalProgress
		{
			get
			{
				return Get("GoldGatherModalProgress");
			}
		}
		public static string GoldGiftAllianceEventPrize
		{
			get
			{
				return Get("GoldGiftAllianceEventPrize");
			}
		}
		public static string GoldGiftCollected
		{
			get
			{
				return Get("GoldGiftCollected");
			}
		}
		public static string GoldGiftPushNotificationSubtitle
		{
			get
			{
				return Get("GoldGiftPushNotificationSubtitle");
			}
		}
		public static string GoldGiftPushNotificationTickerText
		{
			get
			{
				return Get("GoldGiftPushNotificationTickerText");
			}
		}
		/// <summary>
		/// GoldGiftSentNotificationMessage and GoldGiftSentNotificationsMessage differ by one
		/// letter and are two distinct keys. Each returns its own term, so they must not be merged
		/// or swapped.
		/// </summary>
		public static string GoldGiftSentNotificationMessage
		{
			get
			{
				return Get("GoldGiftSentNotificationMessage");
			}
		}
		public static string GoldGiftSentNotificationTitle
		{
			get
			{
				return Get("GoldGiftSentNotificationTitle");
			}
		}
		/// <summary>
		/// The plural-style pair sorts after the singular pair because, after
		/// GoldGiftSentNotification, 'M' (77) and 'T' (84) are both lower than 's' (115).
		/// </summary>
		public static string GoldGiftSentNotificationsMessage
		{
			get
			{
				return Get("GoldGiftSentNotificationsMessage");
			}
		}
		public static string GoldGiftSentNotificationsTitle
		{
			get
			{
				return Get("GoldGiftSentNotificationsTitle");
			}
		}
		public static string GoldGiftsCollectedMessage
		{
			get
			{
				return Get("GoldGiftsCollectedMessage");
			}
		}
		public static string GoldGiftsCollectedTitle
		{
			get
			{
				return Get("GoldGiftsCollectedTitle");
			}
		}
		/// <summary>
		/// The four GoldMineBuilding keys (LongDescription, Name, ShortDescription, Tip) follow the
		/// order 'L', 'N', 'S', 'T'. The same pattern recurs for HallOfWarBuilding below.
		/// </summary>
		public static string GoldMineBuildingLongDescription
		{
			get
			{
				return Get("GoldMineBuildingLongDescription");
			}
		}
		public static string GoldMineBuildingName
		{
			get
			{
				return Get("GoldMineBuildingName");
			}
		}
		public static string GoldMineBuildingShortDescription
		{
			get
			{
				return Get("GoldMineBuildingShortDescription");
			}
		}
		public static string GoldMineBuildingTip
		{
			get
			{
				return Get("GoldMineBuildingTip");
			}
		}
		/// <summary>
		/// This accessor only fetches text under the key GoldMineConnectFB. It performs no
		/// connection or account action of its own.
		/// </summary>
		public static string GoldMineConnectFB
		{
			get
			{
				return Get("GoldMineConnectFB");
			}
		}
		public static string GoldMineErrorMessage
		{
			get
			{
				return Get("GoldMineErrorMessage");
			}
		}
		public static string GoldMineErrorTitle
		{
			get
			{
				return Get("GoldMineErrorTitle");
			}
		}
		public static string GoldMineGiftReceivedNotificationText
		{
			get
			{
				return Get("GoldMineGiftReceivedNotificationText");
			}
		}
		public static string GoldMineGiftReceivedNotificationTitle
		{
			get
			{
				return Get("GoldMineGiftReceivedNotificationTitle");
			}
		}
		public static string GoldMineInviteFriend
		{
			get
			{
				return Get("GoldMineInviteFriend");
			}
		}
		public static string GoldPack
		{
			get
			{
				return Get("GoldPack");
			}
		}
		/// <summary>
		/// GoldSpendConfirmationPopupCost precedes GoldenScroll because, after Gold, 'S' (83) is
		/// lower than 'e' (101). Upper-case letters rank below lower-case ones in this ordering.
		/// </summary>
		public static string GoldSpendConfirmationPopupCost
		{
			get
			{
				return Get("GoldSpendConfirmationPopupCost");
			}
		}
		public static string GoldSpendConfirmationPopupText
		{
			get
			{
				return Get("GoldSpendConfirmationPopupText");
			}
		}
		/// <summary>
		/// GoldenScroll is a prefix of GoldenScrollInformation, GoldenScrollRequired and
		/// GoldenScrollToolTip, so it comes first. The rest follow in 'I', 'R', 'T' order.
		/// </summary>
		public static string GoldenScroll
		{
			get
			{
				return Get("GoldenScroll");
			}
		}
		public static string GoldenScrollInformation
		{
			get
			{
				return Get("GoldenScrollInformation");
			}
		}
		public static string GoldenScrollRequired
		{
			get
			{
				return Get("GoldenScrollRequired");
			}
		}
		public static string GoldenScrollToolTip
		{
			get
			{
				return Get("GoldenScrollToolTip");
			}
		}
		/// <summary>
		/// The Google entries are three-way ordered by the character after Google: 'A' (65) in
		/// Achievements, 'L' (76) in Leaderboards, then 'P' (80) and 'Q' (81).
		/// </summary>
		public static string GoogleAchievements
		{
			get
			{
				return Get("GoogleAchievements");
			}
		}
		public static string GoogleLeaderboards
		{
			get
			{
				return Get("GoogleLeaderboards");
			}
		}
		public static string GooglePlayConnect
		{
			get
			{
				return Get("GooglePlayConnect");
			}
		}
		public static string GooglePlayFailToConnectfulInfo1
		{
			get
			{
				// This literal is kept exactly as written, digit included. Get receives this
				// string unchanged, so any edit must be applied to the term name as well.
				return Get("GooglePlayFailToConnectfulInfo1");
			}
		}
		public static string GooglePlayModalInfo2
		{
			get
			{
				return Get("GooglePlayModalInfo2");
			}
		}
		public static string GoogleQuestRewardCollected
		{
			get
			{
				return Get("GoogleQuestRewardCollected");
			}
		}
		public static string GoogleQuests
		{
			get
			{
				return Get("GoogleQuests");
			}
		}
		/// <summary>
		/// GraveyardBuildingName precedes Greek because, after Gr, 'a' (97) is lower than 'e'
		/// (101). GuideMeQuests then follows on 'u' (117).
		/// </summary>
		public static string GraveyardBuildingName
		{
			get
			{
				return Get("GraveyardBuildingName");
			}
		}
		public static string Greek
		{
			get
			{
				return Get("Greek");
			}
		}
		public static string GuideMeQuests
		{
			get
			{
				return Get("GuideMeQuests");
			}
		}
		/// <summary>
		/// The HallOfWarBuilding entries use the same four-suffix pattern as GoldMineBuilding. Each
		/// suffix is a separate key with its own text.
		/// </summary>
		public static string HallOfWarBuildingLongDescription
		{
			get
			{
				return Get("HallOfWarBuildingLongDescription");
			}
		}
		public static string HallOfWarBuildingName
		{
			get
			{
				return Get("HallOfWarBuildingName");
			}
		}
		public static string HallOfWarBuildingShortDescription
		{
			get
			{
				return Get("HallOfWarBuildingShortDescription");
			}
		}
		public static string HallOfWarBuildingTip
		{
			get
			{
				return Get("HallOfWarBuildingTip");
			}
		}
		/// <summary>
		/// Four report subtitle keys come next. HaveAttacked sorts before HaveBeenAttacked because
		/// 'A' (65) is lower than 'B' (66). Within each pair, the Gathering variant comes first
		/// because 'G' (71) is lower than 'R' (82).
		/// </summary>
		public static string HaveAttackedGatheringReportSubTitle
		{
			get
			{
				return Get("HaveAttackedGatheringReportSubTitle");
			}
		}
		public static string HaveAttackedReportSubTitle
		{
			get
			{
				return Get("HaveAttackedReportSubTitle");
			}
		}
		public static string HaveBeenAttackedGatheringReportSubTitle
		{
			get
			{
				return Get("HaveBeenAttackedGatheringReportSubTitle");
			}
		}
		public static string HaveBeenAttackedReportSubTitle
		{
			get
			{
				return Get("HaveBeenAttackedReportSubTitle");
			}
		}
		/// <summary>
		/// The two HaveBeenScoutedReport keys pair a Message with a Title. HaveScouted follows them
		/// because, after Have, 'B' (66) is lower than 'S' (83).
		/// </summary>
		public static string HaveBeenScoutedReportMessage
		{
			get
			{
				return Get("HaveBeenScoutedReportMessage");
			}
		}
		public static string HaveBeenScoutedReportTitle
		{
			get
			{
				return Get("HaveBeenScoutedReportTitle");
			}
		}
		public static string HaveScouted
		{
			get
			{
				return Get("HaveScouted");
			}
		}
		/// <summary>
		/// Heal is a prefix of HealCapacity and HealProgressBar, so it sorts first. HealingTroops
		/// comes after them because 'i' (105) is higher than 'C' (67) and 'P' (80).
		/// </summary>
		public static string Heal
		{
			get
			{
				return Get("Heal");
			}
		}
		public static string HealCapacity
		{
			get
			{
				return Get("HealCapacity");
			}
		}
		public static string HealProgressBar
		{
			get
			{
				return Get("HealProgressBar");
			}
		}
		public static string HealingTroops
		{
			get
			{
				return Get("HealingTroops");
			}
		}
		/// <summary>
		/// Hebrew follows HealingTroops because, after He, 'a' (97) is lower than 'b' (98).
		/// </summary>
		public static string Hebrew
		{
			get
			{
				return Get("Hebrew");
			}
		}
		/// <summary>
		/// The Help entries start here. Help sorts ahead of HelpAll and the rest because it is a
		/// prefix of each.
		/// </summary>
		public static string Help
		{
			get
			{
				return Get("Help");
			}
		}
		public static string HelpAll
		{
			get
			{
				return Get("HelpAll");
			}
		}
		public static string HelpAllTitleWindow
		{
			get
			{
				return Get("HelpAllTitleWindow");
			}
		}
		public static string HelpHealTroopsTimer
		{
			get
			{
				return Get("HelpHealTroopsTimer");
			}
		}
		public static string HelpMenu
		{
			get
			{
				return Get("HelpMenu");
			}
		}
		public static string HelpReceived
		{
			get
			{
				return Get("HelpReceived");
			}
		}
		/// <summary>
		/// The four HelpRequest keys cover Building, EquipmentUpgrade, Heal and Research in 'B',
		/// 'E', 'H', 'R' order. Each returns its own term.
		/// </summary>
		public static string HelpRequestBuilding
		{
			get
			{
				return Get("HelpRequestBuilding");
			}
		}
		public static string HelpRequestEquipmentUpgrade
		{
			get
			{
				return Get("HelpRequestEquipmentUpgrade");
			}
		}
		public static string HelpRequestHeal
		{
			get
			{
				return Get("HelpRequestHeal");
			}
		}
		public static string HelpRequestResearch
		{
			get
			{
				return Get("HelpRequestResearch");
			}
		}
		/// <summary>
		/// HelpRequestsMenuDetails comes after HelpRequestResearch because, after HelpRequest, 'R'
		/// (82) is lower than 's' (115).
		/// </summary>
		public static string HelpRequestsMenuDetails
		{
			get
			{
				return Get("HelpRequestsMenuDetails");
			}
		}
		/// <summary>
		/// The three Help...Timer keys sit in plain name order. HelpResearchTimer precedes
		/// HelpUpgradeBuildingTimer because 'R' (82) is lower than 'U' (85).
		/// </summary>
		public static string HelpResearchTimer
		{
			get
			{
				return Get("HelpResearchTimer");
			}
		}
		public static string HelpUpgradeBuildingTimer
		{
			get
			{
				return Get("HelpUpgradeBuildingTimer");
			}
		}
		public static string HelpUpgradeEquipmentTimer
		{
			get
			{
				return Get("HelpUpgradeEquipmentTimer");
			}
		}
		/// <summary>
		/// HeroItemsPack200Description sorts before HeroItemsPack20Description. After the shared
		/// HeroItemsPack20, '0' (48) is lower than 'D' (68), so the longer number comes first.
		/// </summary>
		public static string HeroItemsPack200Description
		{
			get
			{
				return Get("HeroItemsPack200Description");
			}
		}
		public static string HeroItemsPack200Title
		{
			get
			{
				return Get("HeroItemsPack200Title");
			}
		}
		public static string HeroItemsPack20Description
		{
			get
			{
				return Get("HeroItemsPack20Description");
			}
		}
		public static string HeroItemsPack20Title
		{
			get
			{
				return Get("HeroItemsPack20Title");
			}
		}
		public static string HeroLevel
		{
			get
			{
				return Get("HeroLevel");
			}
		}
		/// <summary>
		/// HeroLevelUp40Pack10Description comes before HeroLevelUpPack95Description. After
		/// HeroLevelUp, '4' (52) is lower than 'P' (80).
		/// </summary>
		public static string HeroLevelUp40Pack10Description
		{
			get
			{
				return Get("HeroLevelUp40Pack10Description");
			}
		}
		public static string HeroLevelUp40Pack10Title
		{
			get
			{
				return Get("HeroLevelUp40Pack10Title");
			}
		}
		public static string HeroLevelUpPack95Description
		{
			get
			{
				return Get("HeroLevelUpPack95Description");
			}
		}
		public static string HeroLevelUpPack95Title
		{
			get
			{
				return Get("HeroLevelUpPack95Title");
			}
		}
		/// <summary>
		/// HeroPreset is a prefix of HeroPresetWindowDescription, so it sorts first.
		/// HeroPresetsWindowTitle comes after, because 'W' (87) is lower than 's' (115).
		/// </summary>
		public static string HeroPreset
		{
			get
			{
				return Get("HeroPreset");
			}
		}
		public static string HeroPresetWindowDescription
		{
			get
			{
				return Get("HeroPresetWindowDescription");
			}
		}
		public static string HeroPresetsWindowTitle
		{
			get
			{
				return Get("HeroPresetsWindowTitle");
			}
		}
		/// <summary>
		/// The hero skill entries mostly come as a name key plus a matching ToolTip key, often with
		/// numbered variants 2 and 3. Each is its own literal, so adding a variant usually means
		/// adding both accessors.
		/// </summary>
		public static string HeroSkillAllResources
		{
			get
			{
				return Get("HeroSkillAllResources");
			}
		}
		public static string HeroSkillCavalryAttack
		{
			get
			{
				return Get("HeroSkillCavalryAttack");
			}
		}
		/// <summary>
		/// The order is Attack, Attack2, Attack2ToolTip, AttackToolTip. After
		/// HeroSkillCavalryAttack, '2' (50) is lower than 'T' (84), so every numbered variant
		/// precedes the base tooltip.
		/// </summary>
		public static string HeroSkillCavalryAttack2
		{
			get
			{
				return Get("HeroSkillCavalryAttack2");
			}
		}
		public static string HeroSkillCavalryAttack2ToolTip
		{
			get
			{
				return Get("HeroSkillCavalryAttack2ToolTip");
			}
		}
		public static string HeroSkillCavalryAttackToolTip
		{
			get
			{
				return Get("HeroSkillCavalryAttackToolTip");
			}
		}
		public static string HeroSkillCavalryDefense
		{
			get
			{
				return Get("HeroSkillCavalryDefense");
			}
		}
		public static string HeroSkillCavalryDefenseToolTip
		{
			get
			{
				return Get("HeroSkillCavalryDefenseToolTip");
			}
		}
		public static string HeroSkillCavalryHealth
		{
			get
			{
				return Get("HeroSkillCavalryHealth");
			}
		}
		public static string HeroSkillCavalryHealthToolTip
		{
			get
			{
				return Get("HeroSkillCavalryHealthToolTip");
			}
		}
		public static string HeroSkillConstruction
		{
			get
			{
				return Get("HeroSkillConstruction");
			}
		}
		public static string HeroSkillConstruction2
		{
			get
			{
				return Get("HeroSkillConstruction2");
			}
		}
		public static string HeroSkillConstruction2ToolTip
		{
			get
			{
				return Get("HeroSkillConstruction2ToolTip");
			}
		}
		public static string HeroSkillConstructionToolTip
		{
			get
			{
				return Get("HeroSkillConstructionToolTip");
			}
		}
		public static string HeroSkillFoodProduction
		{
			get
			{
				return Get("HeroSkillFoodProduction");
			}
		}
		public static string HeroSkillFoodProduction2
		{
			get
			{
				return Get("HeroSkillFoodProduction2");
			}
		}
		public static string HeroSkillFoodProduction2ToolTip
		{
			get
			{
				return Get("HeroSkillFoodProduction2ToolTip");
			}
		}
		/// <summary>
		/// The Production skills reach a third variant. The 3 entries sit between the 2 tooltip and
		/// the base tooltip, since '3' (51) is also lower than 'T' (84).
		/// </summary>
		public static string HeroSkillFoodProduction3
		{
			get
			{
				return Get("HeroSkillFoodProduction3");
			}
		}
		public static string HeroSkillFoodProduction3ToolTip
		{
			get
			{
				return Get("HeroSkillFoodProduction3ToolTip");
			}
		}
		public static string HeroSkillFoodProductionToolTip
		{
			get
			{
				return Get("HeroSkillFoodProductionToolTip");
			}
		}
		public static string HeroSkillGathering
		{
			get
			{
				return Get("HeroSkillGathering");
			}
		}
		public static string HeroSkillGathering2
		{
			get
			{
				return Get("HeroSkillGathering2");
			}
		}
		public static string HeroSkillGathering2ToolTip
		{
			get
			{
				return Get("HeroSkillGathering2ToolTip");
			}
		}
		public static string HeroSkillGatheringToolTip
		{
			get
			{
				return Get("HeroSkillGatheringToolTip");
			}
		}
		public static string HeroSkillInfantryAttack
		{
			get
			{
				return Get("HeroSkillInfantryAttack");
			}
		}
		public static string HeroSkillInfantryAttack2
		{
			get
			{
				return Get("HeroSkillInfantryAttack2");
			}
		}
		public static string HeroSkillInfantryAttack2ToolTip
		{
			get
			{
				return Get("HeroSkillInfantryAttack2ToolTip");
			}
		}
		public static string HeroSkillInfantryAttackToolTip
		{
			get
			{
				return Get("HeroSkillInfantryAttackToolTip");
			}
		}
		public static string HeroSkillInfantryDefense
		{
			get
			{
				return Get("HeroSkillInfantryDefense");
			}
		}
		public static string HeroSkillInfantryDefenseToolTip
		{
			get
			{
				return Get("HeroSkillInfantryDefenseToolTip");
			}
		}
		public static string HeroSkillInfantryHealth
		{
			get
			{
				return Get("HeroSkillInfantryHealth");
			}
		}
		public static string HeroSkillInfantryHealthToolTip
		{
			get
			{
				return Get("HeroSkillInfantryHealthToolTip");
			}
		}
		public static string HeroSkillIronProduction
		{
			get
			{
				return Get("HeroSkillIronProduction");
			}
		}
		public static string HeroSkillIronProduction2
		{
			get
			{
				return Get("HeroSkillIronProduction2");
			}
		}
		public static string HeroSkillIronProduction2ToolTip
		{
			get
			{
				return Get("HeroSkillIronProduction2ToolTip");
			}
		}
		public static string HeroSkillIronProduction3
		{
			get
			{
				return Get("HeroSkillIronProduction3");
			}
		}
		public static string HeroSkillIronProduction3ToolTip
		{
			get
			{
				return Get("HeroSkillIronProduction3ToolTip");
			}
		}
		public static string HeroSkillIronProductionToolTip
		{
			get
			{
				return Get("HeroSkillIronProductionToolTip");
			}
		}
		/// <summary>
		/// The March entries sort by the character after HeroSkillMarch: 'S' in Size and Speed,
		/// then 'i' (105) before 'p' (112).
		/// </summary>
		public static string HeroSkillMarchSize
		{
			get
			{
				return Get("HeroSkillMarchSize");
			}
		}
		public static string HeroSkillMarchSpeed
		{
			get
			{
				return Get("HeroSkillMarchSpeed");
			}
		}
		public static string HeroSkillMarchSpeedToolTip
		{
			get
			{
				return Get("HeroSkillMarchSpeedToolTip");
			}
		}
		public static string HeroSkillMonsterMarchSpeed
		{
			get
			{
				return Get("HeroSkillMonsterMarchSpeed");
			}
		}
		public static string HeroSkillMonsterMarchSpeedToolTip
		{
			get
			{
				return Get("HeroSkillMonsterMarchSpeedToolTip");
			}
		}
		public static string HeroSkillRallyMarchSpeedDebuff
		{
			get
			{
				return Get("HeroSkillRallyMarchSpeedDebuff");
			}
		}
		/// <summary>
		/// This literal ends in Tooltip with a lower-case t, unlike most ToolTip entries around it.
		/// It must stay exactly so to match its term, because Get receives this string as written.
		/// </summary>
		public static string HeroSkillRallyMarchSpeedDebuffTooltip
		{
			get
			{
				return Get("HeroSkillRallyMarchSpeedDebuffTooltip");
			}
		}
		public static string HeroSkillRallyTroopAttack
		{
			get
			{
				return Get("HeroSkillRallyTroopAttack");
			}
		}
		/// <summary>
		/// HeroSkillRallyTroopAttackTooltip uses the same lower-case Tooltip ending as the Rally
		/// debuff key above. Both are kept character for character.
		/// </summary>
		public static string HeroSkillRallyTroopAttackTooltip
		{
			get
			{
				return Get("HeroSkillRallyTroopAttackTooltip");
			}
		}
		public static string HeroSkillRangedAttack
		{
			get
			{
				return Get("HeroSkillRangedAttack");
			}
		}
		public static string HeroSkillRangedAttack2
		{
			get
			{
				return Get("HeroSkillRangedAttack2");
			}
		}
		public static string HeroSkillRangedAttack2ToolTip
		{
			get
			{
				return Get("HeroSkillRangedAttack2ToolTip");
			}
		}
		public static string HeroSkillRangedDefense
		{
			get
			{
				return Get("HeroSkillRangedDefense");
			}
		}
		public static string HeroSkillRangedDefenseToolTip
		{
			get
			{
				return Get("HeroSkillRangedDefenseToolTip");
			}
		}
		public static string HeroSkillRangedHealth
		{
			get
			{
				return Get("HeroSkillRangedHealth");
			}
		}
		public static string HeroSkillRangedHealthToolTip
		{
			get
			{
				return Get("HeroSkillRangedHealthToolTip");
			}
		}
		public static string HeroSkillResearch
		{
			get
			{
				return Get("HeroSkillResearch");
			}
		}
		public static string HeroSkillResearch2
		{
			get
			{
				return Get("HeroSkillResearch2");
			}
		}
		public static string HeroSkillResearch2ToolTip
		{
			get
			{
				return Get("HeroSkillResearch2ToolTip");
			}
		}
		public static string HeroSkillResearchToolTip
		{
			get
			{
				return Get("HeroSkillResearchToolTip");
			}
		}
		/// <summary>
		/// HeroSkillResourceCapacity follows the Research entries because, after HeroSkillRes, 'e'
		/// (101) is lower than 'o' (111).
		/// </summary>
		public static string HeroSkillResourceCapacity
		{
			get
			{
				return Get("HeroSkillResourceCapacity");
			}
		}
		public static string HeroSkillResourceCapacityToolTip
		{
			get
			{
				return Get("HeroSkillResourceCapacityToolTip");
			}
		}
		public static string HeroSkillSiegeAttack
		{
			get
			{
				return Get("HeroSkillSiegeAttack");
			}
		}
		public static string HeroSkillSiegeAttack2
		{
			get
			{
				return Get("HeroSkillSiegeAttack2");
			}
		}
		public static string HeroSkillSiegeAttack2ToolTip
		{
			get
			{
				return Get("HeroSkillSiegeAttack2ToolTip");
			}
		}
		public static string HeroSkillSiegeAttackToolTip
		{
			get
			{
				return Get("HeroSkillSiegeAttackToolTip");
			}
		}
		public static string HeroSkillSilverProduction
		{
			get
			{
				return Get("HeroSkillSilverProduction");
			}
		}
		public static string HeroSkillSilverProduction2
		{
			get
			{
				return Get("HeroSkillSilverProduction2");
			}
		}
		public static string HeroSkillSilverProduction2ToolTip
		{
			get
			{
				return Get("HeroSkillSilverProduction2ToolTip");
			}
		}
		public static string HeroSkillSilverProduction3
		{
			get
			{
				return Get("HeroSkillSilverProduction3");
			}
		}
		public static string HeroSkillSilverProduction3ToolTip
		{
			get
			{
				return Get("HeroSkillSilverProduction3ToolTip");
			}
		}
		public static string HeroSkillSilverProductionToolTip
		{
			get
			{
				return Get("HeroSkillSilverProductionToolTip");
			}
		}
		public static string HeroSkillStoneProduction
		{
			get
			{
				return Get("HeroSkillStoneProduction");
			}
		}
		public static string HeroSkillStoneProduction2
		{
			get
			{
				return Get("HeroSkillStoneProduction2");
			}
		}
		public static string HeroSkillStoneProduction2ToolTip
		{
			get
			{
				return Get("HeroSkillStoneProduction2ToolTip");
			}
		}
		public static string HeroSkillStoneProduction3
		{
			get
			{
				return Get("HeroSkillStoneProduction3");
			}
		}
		public static string HeroSkillStoneProduction3ToolTip
		{
			get
			{
				return Get("HeroSkillStoneProduction3ToolTip");
			}
		}
		public static string HeroSkillStoneProductionToolTip
		{
			get
			{
				return Get("HeroSkillStoneProductionToolTip");
			}
		}
		/// <summary>
		/// HeroSkillTradeMarchSpeed precedes the Trap entries because, after HeroSkillTra, 'd'
		/// (100) is lower than 'p' (112).
		/// </summary>
		public static string HeroSkillTradeMarchSpeed
		{
			get
			{
				return Get("HeroSkillTradeMarchSpeed");
			}
		}
		public static string HeroSkillTrapAttack
		{
			get
			{
				return Get("HeroSkillTrapAttack");
			}
		}
		public static string HeroSkillTrapAttack2
		{
			get
			{
				return Get("HeroSkillTrapAttack2");
			}
		}
		public static string HeroSkillTrapAttack2ToolTip
		{
			get
			{
				return Get("HeroSkillTrapAttack2ToolTip");
			}
		}
		public static string HeroSkillTrapAttackToolTip
		{
			get
			{
				return Get("HeroSkillTrapAttackToolTip");
			}
		}
		public static string HeroSkillTrapBuilding
		{
			get
			{
				return Get("HeroSkillTrapBuilding");
			}
		}
		public static string HeroSkillTrapBuilding2
		{
			get
			{
				return Get("HeroSkillTrapBuilding2");
			}
		}
		public static string HeroSkillTrapBuilding2ToolTip
		{
			get
			{
				return Get("HeroSkillTrapBuilding2ToolTip");
			}
		}
		public static string HeroSkillTrapBuildingToolTip
		{
			get
			{
				return Get("HeroSkillTrapBuildingToolTip");
			}
		}
		public static string HeroSkillTroopAttack
		{
			get
			{
				return Get("HeroSkillTroopAttack");
			}
		}
		public static string HeroSkillTroopAttack2
		{
			get
			{
				return Get("HeroSkillTroopAttack2");
			}
		}
		public static string HeroSkillTroopAttack2ToolTip
		{
			get
			{
				return Get("HeroSkillTroopAttack2ToolTip");
			}
		}
		/// <summary>
		/// HeroSkillTroopAttackDebuff follows the 2 variants and precedes the base tooltip, because
		/// '2' (50) &lt; 'D' (68) &lt; 'T' (84) at the character after HeroSkillTroopAttack.
		/// </summary>
		public static string HeroSkillTroopAttackDebuff
		{
			get
			{
				return Get("HeroSkillTroopAttackDebuff");
			}
		}
		public static string HeroSkillTroopAttackDebuffToolTip
		{
			get
			{
				return Get("HeroSkillTroopAttackDebuffToolTip");
			}
		}
		public static string HeroSkillTroopAttackToolTip
		{
			get
			{
				return Get("HeroSkillTroopAttackToolTip");
			}
		}
		public static string HeroSkillTroopDefense
		{
			get
			{
				return Get("HeroSkillTroopDefense");
			}
		}
		public static string HeroSkillTroopDefense2
		{
			get
			{
				return Get("HeroSkillTroopDefense2");
			}
		}
		public static string HeroSkillTroopDefense2ToolTip
		{
			get
			{
				return Get("HeroSkillTroopDefense2ToolTip");
			}
		}
		/// <summary>
		/// The Debuff, 2 and ToolTip ordering used for TroopAttack repeats for TroopDefense and
		/// TroopHealth. Each Debuff key and its tooltip are separate lookups.
		/// </summary>
		public static string HeroSkillTroopDefenseDebuff
		{
			get
			{
				return Get("HeroSkillTroopDefenseDebuff");
			}
		}
		public static string HeroSkillTroopDefenseDebuffToolTip
		{
			get
			{
				return Get("HeroSkillTroopDefenseDebuffToolTip");
			}
		}
		public static string HeroSkillTroopDefenseToolTip
		{
			get
			{
				return Get("HeroSkillTroopDefenseToolTip");
			}
		}
		public static string HeroSkillTroopHealth
		{
			get
			{
				return Get("HeroSkillTroopHealth");
			}
		}
		public static string HeroSkillTroopHealth2
		{
			get
			{
				return Get("HeroSkillTroopHealth2");
			}
		}
		public static string HeroSkillTroopHealth2ToolTip
		{
			get
			{
				return Get("HeroSkillTroopHealth2ToolTip");
			}
		}
		public static string HeroSkillTroopHealthDebuff
		{
			get
			{
				return Get("HeroSkillTroopHealthDebuff");
			}
		}
		public static string HeroSkillTroopHealthDebuffToolTip
		{
			get
			{
				return Get("HeroSkillTroopHealthDebuffToolTip");
			}
		}
		public static string HeroSkillTroopHealthToolTip
		{
			get
			{
				return Get("HeroSkillTroopHealthToolTip");
			}
		}
		/// <summary>
		/// HeroSkillTroopLoadToolTip follows the TroopHealth entries because, after HeroSkillTroop,
		/// 'H' (72) is lower than 'L' (76).
		/// </summary>
		public static string HeroSkillTroopLoadToolTip
		{
			get
			{
				return Get("HeroSkillTroopLoadToolTip");
			}
		}
		public static string HeroSkillTroopTraining
		{
			get
			{
				return Get("HeroSkillTroopTraining");
			}
		}
		public static string HeroSkillTroopTraining2
		{
			get
			{
				return Get("HeroSkillTroopTraining2");
			}
		}
		public static string HeroSkillTroopTraining2ToolTip
		{
			get
			{
				return Get("HeroSkillTroopTraining2ToolTip");
			}
		}
		public static string HeroSkillTroopTrainingToolTip
		{
			get
			{
				return Get("HeroSkillTroopTrainingToolTip");
			}
		}
		/// <summary>
		/// HeroSkillUpkeepReduction sits between the Troop and Wood entries because 'U' (85) falls
		/// between 'T' (84) and 'W' (87).
		/// </summary>
		public static string HeroSkillUpkeepReduction
		{
			get
			{
				return Get("HeroSkillUpkeepReduction");
			}
		}
		public static string HeroSkillWoodProduction
		{
			get
			{
				return Get("HeroSkillWoodProduction");
			}
		}
		public static string HeroSkillWoodProduction2
		{
			get
			{
				return Get("HeroSkillWoodProduction2");
			}
		}
		public static string HeroSkillWoodProduction2ToolTip
		{
			get
			{
				return Get("HeroSkillWoodProduction2ToolTip");
			}
		}
		/// <summary>
		/// The Wood production entries follow the same base, 2, 3 and ToolTip pattern as the other
		/// resource skills. Their ordering comes from the same character codes.
		/// </summary>
		public static string HeroSkillWoodProduction3
		{
			get
			{
				return Get("HeroSkillWoodProduction3");
			}
		}
		public static string HeroSkillWoodProduction3ToolTip
		{
			get
			{
				// This is the final accessor, and it follows the same pattern as every other.
				// Adding one after it requires a name that sorts above
				// HeroSkillWoodProduction3ToolTip, or else placing it earlier to keep the order.
				return Get("HeroSkillWoodProduction3ToolTip");
			}
		}
	}
}
