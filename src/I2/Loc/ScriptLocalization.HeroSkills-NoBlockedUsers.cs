/*
 * Maps each interface text the game shows to a read-only static property, whose getter passes one
 * fixed key string to ScriptLocalization.Get and returns that call's result unchanged. Screens can
 * then read ScriptLocalization.HireKnight instead of typing key literals. No state is kept: every
 * read repeats the lookup, so the result follows whatever language is active at that moment, and
 * no call order is required. A key and its property name match character for character, except
 * where a key holds a space or a hyphen. A C# identifier cannot contain either, so the property
 * uses an underscore in its place. The entries run in ordinal order of their keys, which puts
 * capitals before lower case and a space before any letter; nothing depends on that order.
 */
namespace I2.Loc
{
	public static partial class ScriptLocalization
	{
		/// <summary>
		/// The key literal is checked neither by the compiler nor by any code here, so a typo in it
		/// still compiles. Keep the literal identical to the term's key, case included. This key
		/// uses 'ToolTip', while HospitalMoreInformationTooltip and HowToScorePointsTooltip use
		/// 'Tooltip'; the two spellings are different strings and cannot be swapped.
		/// </summary>
		public static string HeroSkillWoodProductionToolTip
        {
            // There is no backing field, so this body runs on every read. A caller that stores the
            // returned string keeps the text of the language that was active when it read the
            // property. After a language switch it must read the property again to get the new
            // text.
            get
            {
                // Get receives the literal exactly as written: nothing is prefixed, trimmed or
                // case-folded here. The whole string, with its case, is therefore the key.
                return ScriptLocalization.Get("HeroSkillWoodProductionToolTip");
            }
        }
		
		public static string HeroStaminaTitle
        {
            get
            {
                return ScriptLocalization.Get("HeroStaminaTitle");
            }
        }
		
		/// <summary>
		/// 'XP' is in capitals here, as in LordXP, while LordXpBonus and LordXpItemMissing use
		/// 'Xp'. Changing the case inside one literal produces a different key string. The case
		/// therefore cannot be evened out in one place without every literal and its term changing
		/// together.
		/// </summary>
		public static string HeroXPAddedNotification
        {
            get
            {
                return ScriptLocalization.Get("HeroXPAddedNotification");
            }
        }
		
		public static string HireKnight
        {
            get
            {
                return ScriptLocalization.Get("HireKnight");
            }
        }
		
		/// <summary>
		/// The Prizes tab has a Description key and a Title key, each a separate lookup. Ordinal
		/// order puts Description before Title because 'D' (0x44) comes before 'T' (0x54). The same
		/// rule sets the order of every such pair below, so a pair's halves are not always listed
		/// in reading order.
		/// </summary>
		public static string HistoryViewPrizesTabDescription
        {
            get
            {
                return ScriptLocalization.Get("HistoryViewPrizesTabDescription");
            }
        }
		
		public static string HistoryViewPrizesTabTitle
        {
            get
            {
                return ScriptLocalization.Get("HistoryViewPrizesTabTitle");
            }
        }
		
		/// <summary>
		/// Pack offers such as HolidayPack and NewPlayerPack are split into a Description key and a
		/// Title key. A panel showing both makes two separate lookups, and each half is translated
		/// independently of the other.
		/// </summary>
		public static string HolidayPackDescription
        {
            get
            {
                return ScriptLocalization.Get("HolidayPackDescription");
            }
        }
		
		public static string HolidayPackTitle
        {
            get
            {
                return ScriptLocalization.Get("HolidayPackTitle");
            }
        }
		
		/// <summary>
		/// Hospital has the four-key building set also used for House, IronMine, LumberCamp and
		/// Marketplace: prefix plus BuildingLongDescription, BuildingName, BuildingShortDescription
		/// and BuildingTip, listed in that ordinal order. Each building in the set has all four
		/// accessors. The suffixes are spelled the same for every prefix.
		/// </summary>
		public static string HospitalBuildingLongDescription
        {
            get
            {
                return ScriptLocalization.Get("HospitalBuildingLongDescription");
            }
        }
		
		public static string HospitalBuildingName
        {
            get
            {
                return ScriptLocalization.Get("HospitalBuildingName");
            }
        }
		
		public static string HospitalBuildingShortDescription
        {
            get
            {
                return ScriptLocalization.Get("HospitalBuildingShortDescription");
            }
        }
		
		public static string HospitalBuildingTip
        {
            get
            {
                return ScriptLocalization.Get("HospitalBuildingTip");
            }
        }
		
		public static string HospitalMenu
        {
            get
            {
                return ScriptLocalization.Get("HospitalMenu");
            }
        }
		
		/// <summary>
		/// The hospital's right-column header key has a different shape from
		/// HouseRightColumnHeader. Code therefore cannot build either key by joining a building
		/// prefix to a shared suffix; these two accessors are the way to reach the two headers.
		/// </summary>
		public static string HospitalMoreInfoRighColumnHeader
        {
            get
            {
                return ScriptLocalization.Get("HospitalMoreInfoRighColumnHeader");
            }
        }
		
		/// <summary>
		/// Written with 'Tooltip' in lower case after 'Tool', unlike the 'ToolTip' keys. Copying
		/// this literal to make a new key keeps this casing, so it must be checked against the
		/// term's actual key.
		/// </summary>
		public static string HospitalMoreInformationTooltip
        {
            get
            {
                return ScriptLocalization.Get("HospitalMoreInformationTooltip");
            }
        }
		
		/// <summary>
		/// Singular and plural are separate keys (Hour and Hours, Minute and Minutes). None of
		/// these getters takes a count, so the caller picks which property to read: a duration of 1
		/// reads Hour, and 2 reads Hours.
		/// </summary>
		public static string Hour
        {
            get
            {
                return ScriptLocalization.Get("Hour");
            }
        }
		
		/// <summary>
		/// HourlyIncome sits between Hour and Hours because, after the shared 'Hour', ordinal
		/// comparison puts 'l' (0x6C) before 's' (0x73), and a key that is a prefix of another
		/// sorts first.
		/// </summary>
		public static string HourlyIncome
        {
            get
            {
                return ScriptLocalization.Get("HourlyIncome");
            }
        }
		
		public static string Hours
        {
            get
            {
                return ScriptLocalization.Get("Hours");
            }
        }
		
		public static string HouseBuildingLongDescription
        {
            get
            {
                return ScriptLocalization.Get("HouseBuildingLongDescription");
            }
        }
		
		public static string HouseBuildingName
        {
            get
            {
                return ScriptLocalization.Get("HouseBuildingName");
            }
        }
		
		public static string HouseBuildingShortDescription
        {
            get
            {
                return ScriptLocalization.Get("HouseBuildingShortDescription");
            }
        }
		
		public static string HouseBuildingTip
        {
            get
            {
                return ScriptLocalization.Get("HouseBuildingTip");
            }
        }
		
		public static string HouseMoreInformationTooltip
        {
            get
            {
                return ScriptLocalization.Get("HouseMoreInformationTooltip");
            }
        }
		
		public static string HouseRightColumnHeader
        {
            get
            {
                return ScriptLocalization.Get("HouseRightColumnHeader");
            }
        }
		
		public static string HowToScorePoints
        {
            get
            {
                return ScriptLocalization.Get("HowToScorePoints");
            }
        }
		
		public static string HowToScorePointsTooltip
        {
            get
            {
                return ScriptLocalization.Get("HowToScorePointsTooltip");
            }
        }
		
		/// <summary>
		/// Language-name keys are the English names of the languages, spelled the same as their
		/// properties. What comes back is that key's entry in the active language, so the same
		/// property yields a different string for the same language name after a switch.
		/// </summary>
		public static string Hungarian
        {
            get
            {
                return ScriptLocalization.Get("Hungarian");
            }
        }
		
		public static string Icelandic
        {
            get
            {
                return ScriptLocalization.Get("Icelandic");
            }
        }
		
		public static string InboxMail
        {
            get
            {
                return ScriptLocalization.Get("InboxMail");
            }
        }
		
		/// <summary>
		/// The key 'Incoming Marches' contains a space, so its property uses an underscore instead.
		/// IncomingMarches further down is a different key, with no space, and the two may return
		/// different texts. The space (0x20) sorts before 'A' (0x41), which is why this entry comes
		/// ahead of IncomingAttack keys.
		/// </summary>
		public static string Incoming_Marches
        {
            get
            {
                return ScriptLocalization.Get("Incoming Marches");
            }
        }
		
		/// <summary>
		/// Push notifications use two keys per kind, Subtitle and TickerText, for IncomingAttack,
		/// IncomingScout, LoginStreakDanger and NewFeatures. Each kind's two texts come from two
		/// separate lookups and are translated separately.
		/// </summary>
		public static string IncomingAttackPushNotificationSubtitle
        {
            get
            {
                return ScriptLocalization.Get("IncomingAttackPushNotificationSubtitle");
            }
        }
		
		public static string IncomingAttackPushNotificationTickerText
        {
            get
            {
                return ScriptLocalization.Get("IncomingAttackPushNotificationTickerText");
            }
        }
		
		/// <summary>
		/// Castle and Tile keys run in parallel for incoming attacks, marches and scouts, so the
		/// target kind decides which property is read. Among these accessors, the incoming trade
		/// key exists only in a Castle form.
		/// </summary>
		public static string IncomingAttackTowardsCastle
        {
            get
            {
                return ScriptLocalization.Get("IncomingAttackTowardsCastle");
            }
        }
		
		public static string IncomingAttackTowardsTile
        {
            get
            {
                return ScriptLocalization.Get("IncomingAttackTowardsTile");
            }
        }
		
		/// <summary>
		/// The trailing 2 is part of the literal, not an index passed in. The Tile variant that
		/// follows appends 'Tile' after the digit, so its key cannot be formed by putting 'Tile'
		/// anywhere else.
		/// </summary>
		public static string IncomingMarchDetailsBannerText2
        {
            get
            {
                return ScriptLocalization.Get("IncomingMarchDetailsBannerText2");
            }
        }
		
		public static string IncomingMarchDetailsBannerText2Tile
        {
            get
            {
                return ScriptLocalization.Get("IncomingMarchDetailsBannerText2Tile");
            }
        }
		
		public static string IncomingMarchTowardsCastle
        {
            get
            {
                return ScriptLocalization.Get("IncomingMarchTowardsCastle");
            }
        }
		
		public static string IncomingMarchTowardsTile
        {
            get
            {
                return ScriptLocalization.Get("IncomingMarchTowardsTile");
            }
        }
		
		/// <summary>
		/// IncomingMarches sorts after IncomingMarchTowardsTile. After the shared 'IncomingMarch',
		/// ordinal comparison meets 'e' (0x65) against 'T' (0x54), and capitals come first.
		/// </summary>
		public static string IncomingMarches
        {
            get
            {
                return ScriptLocalization.Get("IncomingMarches");
            }
        }
		
		public static string IncomingMarchesTeleportPopUp
        {
            get
            {
                return ScriptLocalization.Get("IncomingMarchesTeleportPopUp");
            }
        }
		
		public static string IncomingScoutPushNotificationSubtitle
        {
            get
            {
                return ScriptLocalization.Get("IncomingScoutPushNotificationSubtitle");
            }
        }
		
		public static string IncomingScoutPushNotificationTickerText
        {
            get
            {
                return ScriptLocalization.Get("IncomingScoutPushNotificationTickerText");
            }
        }
		
		public static string IncomingScoutTowardsCastle
        {
            get
            {
                return ScriptLocalization.Get("IncomingScoutTowardsCastle");
            }
        }
		
		public static string IncomingScoutTowardsTile
        {
            get
            {
                return ScriptLocalization.Get("IncomingScoutTowardsTile");
            }
        }
		
		public static string IncomingTradeTowardsCastle
        {
            get
            {
                return ScriptLocalization.Get("IncomingTradeTowardsCastle");
            }
        }
		
		public static string IncreasedCapacity
        {
            get
            {
                return ScriptLocalization.Get("IncreasedCapacity");
            }
        }
		
		public static string Indonesian
        {
            get
            {
                return ScriptLocalization.Get("Indonesian");
            }
        }
		
		/// <summary>
		/// Troop tiers use one key per tier, ending in the digits 1 to 4. The digit is fixed inside
		/// each literal rather than built from a tier number, so each tier has its own property,
		/// and a further tier would need a new accessor and a new term.
		/// </summary>
		public static string InfantryTroops
        {
            get
            {
                return ScriptLocalization.Get("InfantryTroops");
            }
        }
		
		public static string InfantryTroopsTier1
        {
            get
            {
                return ScriptLocalization.Get("InfantryTroopsTier1");
            }
        }
		
		public static string InfantryTroopsTier2
        {
            get
            {
                return ScriptLocalization.Get("InfantryTroopsTier2");
            }
        }
		
		public static string InfantryTroopsTier3
        {
            get
            {
                return ScriptLocalization.Get("InfantryTroopsTier3");
            }
        }
		
		public static string InfantryTroopsTier4
        {
            get
            {
                return ScriptLocalization.Get("InfantryTroopsTier4");
            }
        }
		
		public static string InfoButton
        {
            get
            {
                return ScriptLocalization.Get("InfoButton");
            }
        }
		
		public static string Information
        {
            get
            {
                return ScriptLocalization.Get("Information");
            }
        }
		
		public static string InjuredTroops
        {
            get
            {
                return ScriptLocalization.Get("InjuredTroops");
            }
        }
		
		/// <summary>
		/// The Instant keys (Build, Heal, Research, Train, Upgrade) are independent terms, one per
		/// action. Their wording can differ in any language, and changing one term leaves the
		/// others untouched.
		/// </summary>
		public static string InstantBuild
        {
            get
            {
                return ScriptLocalization.Get("InstantBuild");
            }
        }
		
		public static string InstantHeal
        {
            get
            {
                return ScriptLocalization.Get("InstantHeal");
            }
        }
		
		public static string InstantResearch
        {
            get
            {
                return ScriptLocalization.Get("InstantResearch");
            }
        }
		
		public static string InstantTrain
        {
            get
            {
                return ScriptLocalization.Get("InstantTrain");
            }
        }
		
		public static string InstantUpgrade
        {
            get
            {
                return ScriptLocalization.Get("InstantUpgrade");
            }
        }
		
		public static string InvalidLoginCredentials
        {
            get
            {
                return ScriptLocalization.Get("InvalidLoginCredentials");
            }
        }
		
		/// <summary>
		/// The key 'Invite your Friends' has spaces and a lower-case 'your', and keeps both; only
		/// the property name swaps the spaces for underscores. It sorts before InviteFBFriends
		/// because a space precedes 'F' (0x46). It is a different key from InviteFriends, which
		/// comes further down.
		/// </summary>
		public static string Invite_your_Friends
        {
            get
            {
                return ScriptLocalization.Get("Invite your Friends");
            }
        }
		
		public static string InviteFBFriends
        {
            get
            {
                return ScriptLocalization.Get("InviteFBFriends");
            }
        }
		
		/// <summary>
		/// Confirmation after sending an invite is split into a Message key and a Title key.
		/// Ordinal order places Message first ('M' before 'T').
		/// </summary>
		public static string InviteFriendSentMessage
        {
            get
            {
                return ScriptLocalization.Get("InviteFriendSentMessage");
            }
        }
		
		public static string InviteFriendSentTitle
        {
            get
            {
                return ScriptLocalization.Get("InviteFriendSentTitle");
            }
        }
		
		public static string InviteFriends
        {
            get
            {
                return ScriptLocalization.Get("InviteFriends");
            }
        }
		
		public static string InviteFriendsFacebookText
        {
            get
            {
                return ScriptLocalization.Get("InviteFriendsFacebookText");
            }
        }
		
		public static string InviteFriendsInfoTip
        {
            get
            {
                return ScriptLocalization.Get("InviteFriendsInfoTip");
            }
        }
		
		public static string InviteMessage
        {
            get
            {
                return ScriptLocalization.Get("InviteMessage");
            }
        }
		
		public static string InviteMessageEmailSubject
        {
            get
            {
                return ScriptLocalization.Get("InviteMessageEmailSubject");
            }
        }
		
		/// <summary>
		/// The invited-friend report spreads over four keys: Body, BodyReffered, Subtitle and
		/// Title. They are read one property at a time, and the literal of each must match its term
		/// exactly, so every literal stays as written.
		/// </summary>
		public static string InvitedFriendJoinReportBody
        {
            get
            {
                return ScriptLocalization.Get("InvitedFriendJoinReportBody");
            }
        }
		
		public static string InvitedFriendJoinReportBodyReffered
        {
            get
            {
                return ScriptLocalization.Get("InvitedFriendJoinReportBodyReffered");
            }
        }
		
		public static string InvitedFriendJoinReportSubtitle
        {
            get
            {
                return ScriptLocalization.Get("InvitedFriendJoinReportSubtitle");
            }
        }
		
		public static string InvitedFriendJoinReportTitle
        {
            get
            {
                return ScriptLocalization.Get("InvitedFriendJoinReportTitle");
            }
        }
		
		public static string Invites
        {
            get
            {
                return ScriptLocalization.Get("Invites");
            }
        }
		
		/// <summary>
		/// Iron has its own Capacity, Production and Resource keys besides its building set. These
		/// are plain label lookups; no amount or rate passes through them.
		/// </summary>
		public static string IronCapacity
        {
            get
            {
                return ScriptLocalization.Get("IronCapacity");
            }
        }
		
		/// <summary>
		/// IronMine entries sit between IronCapacity and IronPack because 'M' (0x4D) falls between
		/// 'C' (0x43) and 'P' (0x50) in ordinal order.
		/// </summary>
		public static string IronMineBuildingLongDescription
        {
            get
            {
                return ScriptLocalization.Get("IronMineBuildingLongDescription");
            }
        }
		
		public static string IronMineBuildingName
        {
            get
            {
                return ScriptLocalization.Get("IronMineBuildingName");
            }
        }
		
		public static string IronMineBuildingShortDescription
        {
            get
            {
                return ScriptLocalization.Get("IronMineBuildingShortDescription");
            }
        }
		
		public static string IronMineBuildingTip
        {
            get
            {
                return ScriptLocalization.Get("IronMineBuildingTip");
            }
        }
		
		public static string IronPack
        {
            get
            {
                return ScriptLocalization.Get("IronPack");
            }
        }
		
		public static string IronProduction
        {
            get
            {
                return ScriptLocalization.Get("IronProduction");
            }
        }
		
		public static string IronResource
        {
            get
            {
                return ScriptLocalization.Get("IronResource");
            }
        }
		
		public static string Italian
        {
            get
            {
                return ScriptLocalization.Get("Italian");
            }
        }
		
		/// <summary>
		/// The key 'Italic-Reference' keeps its hyphen, while the property replaces it with an
		/// underscore because a C# identifier cannot contain '-'. Italian sorts before it: after
		/// the shared 'Itali', 'a' (0x61) precedes 'c' (0x63).
		/// </summary>
		public static string Italic_Reference
        {
            get
            {
                return ScriptLocalization.Get("Italic-Reference");
            }
        }
		
		public static string ItemGoToStoreButton
        {
            get
            {
                return ScriptLocalization.Get("ItemGoToStoreButton");
            }
        }
		
		/// <summary>
		/// The peace-shield key comes with a MarchesActive variant. The two are separate lookups,
		/// so the caller chooses which to read depending on whether marches are out.
		/// </summary>
		public static string ItemPeaceShield
        {
            get
            {
                return ScriptLocalization.Get("ItemPeaceShield");
            }
        }
		
		public static string ItemPeaceShieldMarchesActive
        {
            get
            {
                return ScriptLocalization.Get("ItemPeaceShieldMarchesActive");
            }
        }
		
		public static string ItemResourcesOverflow
        {
            get
            {
                return ScriptLocalization.Get("ItemResourcesOverflow");
            }
        }
		
		public static string ItemResourcesPreset
        {
            get
            {
                return ScriptLocalization.Get("ItemResourcesPreset");
            }
        }
		
		/// <summary>
		/// Items and ItemsBottomMenu are separate keys, as are Mail and MailBottomMenu. Changing
		/// the Items term therefore leaves the bottom-menu label as it was.
		/// </summary>
		public static string Items
        {
            get
            {
                return ScriptLocalization.Get("Items");
            }
        }
		
		public static string ItemsBottomMenu
        {
            get
            {
                return ScriptLocalization.Get("ItemsBottomMenu");
            }
        }
		
		/// <summary>
		/// Quantity prompts use separate keys by context: General, Get with Select, Resources, and
		/// Use with Select. Each context's prompt is translated on its own, and the words between
		/// 'Items' and 'HowManyItems' differ from key to key.
		/// </summary>
		public static string ItemsGeneralHowManyItems
        {
            get
            {
                return ScriptLocalization.Get("ItemsGeneralHowManyItems");
            }
        }
		
		public static string ItemsGetSelectHowManyItems
        {
            get
            {
                return ScriptLocalization.Get("ItemsGetSelectHowManyItems");
            }
        }
		
		/// <summary>
		/// The confirmation for getting several items and the one for using several items are two
		/// keys. They differ only in Get and Use, so the caller must pick the one that matches the
		/// action.
		/// </summary>
		public static string ItemsMultipleGetMessageConfirmation
        {
            get
            {
                return ScriptLocalization.Get("ItemsMultipleGetMessageConfirmation");
            }
        }
		
		public static string ItemsMultipleUseMessageConfirmation
        {
            get
            {
                return ScriptLocalization.Get("ItemsMultipleUseMessageConfirmation");
            }
        }
		
		public static string ItemsResourceDescription
        {
            get
            {
                return ScriptLocalization.Get("ItemsResourceDescription");
            }
        }
		
		public static string ItemsResourcesAddedNotification
        {
            get
            {
                return ScriptLocalization.Get("ItemsResourcesAddedNotification");
            }
        }
		
		public static string ItemsResourcesHowManyItems
        {
            get
            {
                return ScriptLocalization.Get("ItemsResourcesHowManyItems");
            }
        }
		
		public static string ItemsResourcesObtain
        {
            get
            {
                return ScriptLocalization.Get("ItemsResourcesObtain");
            }
        }
		
		public static string ItemsResourcesToolTip
        {
            get
            {
                return ScriptLocalization.Get("ItemsResourcesToolTip");
            }
        }
		
		public static string ItemsUseSelectHowManyItems
        {
            get
            {
                return ScriptLocalization.Get("ItemsUseSelectHowManyItems");
            }
        }
		
		public static string Japanese
        {
            get
            {
                return ScriptLocalization.Get("Japanese");
            }
        }
		
		/// <summary>
		/// JoanofArc sorts before Join: after the shared 'Jo', 'a' (0x61) comes before 'i' (0x69).
		/// JoanofArc and KingArthur are plain name keys like the rest, with no extra handling.
		/// </summary>
		public static string JoanofArc
        {
            get
            {
                return ScriptLocalization.Get("JoanofArc");
            }
        }
		
		public static string Join
        {
            get
            {
                return ScriptLocalization.Get("Join");
            }
        }
		
		public static string JoinAlliance
        {
            get
            {
                return ScriptLocalization.Get("JoinAlliance");
            }
        }
		
		/// <summary>
		/// Alliance outcomes use Failed and Success keys, here and for Kick and LeaveAlliance.
		/// Nothing in these getters looks at a result, so the caller selects the property that
		/// matches how its request ended.
		/// </summary>
		public static string JoinAllianceFailed
        {
            get
            {
                return ScriptLocalization.Get("JoinAllianceFailed");
            }
        }
		
		public static string JoinAllianceSuccess
        {
            get
            {
                return ScriptLocalization.Get("JoinAllianceSuccess");
            }
        }
		
		/// <summary>
		/// The notice that rally troops cannot be recalled is split into a Message key and a Title
		/// key, looked up separately.
		/// </summary>
		public static string JoinRallyNoticeTroopsNoRecallMessage
        {
            get
            {
                return ScriptLocalization.Get("JoinRallyNoticeTroopsNoRecallMessage");
            }
        }
		
		public static string JoinRallyNoticeTroopsNoRecallTitle
        {
            get
            {
                return ScriptLocalization.Get("JoinRallyNoticeTroopsNoRecallTitle");
            }
        }
		
		public static string JoinReward
        {
            get
            {
                return ScriptLocalization.Get("JoinReward");
            }
        }
		
		public static string Kick
        {
            get
            {
                return ScriptLocalization.Get("Kick");
            }
        }
		
		public static string KickFailed
        {
            get
            {
                return ScriptLocalization.Get("KickFailed");
            }
        }
		
		public static string KickMembers
        {
            get
            {
                return ScriptLocalization.Get("KickMembers");
            }
        }
		
		public static string KickSuccess
        {
            get
            {
                return ScriptLocalization.Get("KickSuccess");
            }
        }
		
		public static string KickUserPopUp
        {
            get
            {
                return ScriptLocalization.Get("KickUserPopUp");
            }
        }
		
		/// <summary>
		/// KickedFromServerMessage sorts after KickUserPopUp because 'U' (0x55) precedes 'e'
		/// (0x65). This is why it is separated from Kick, KickFailed and KickSuccess even though
		/// all four share the 'Kick' prefix.
		/// </summary>
		public static string KickedFromServerMessage
        {
            get
            {
                return ScriptLocalization.Get("KickedFromServerMessage");
            }
        }
		
		/// <summary>
		/// Killed and Kills are two keys, and the text for one never stands in for the other.
		/// </summary>
		public static string Killed
        {
            get
            {
                return ScriptLocalization.Get("Killed");
            }
        }
		
		public static string Kills
        {
            get
            {
                return ScriptLocalization.Get("Kills");
            }
        }
		
		public static string KingArthur
        {
            get
            {
                return ScriptLocalization.Get("KingArthur");
            }
        }
		
		public static string KingTax
        {
            get
            {
                return ScriptLocalization.Get("KingTax");
            }
        }
		
		public static string KingTaxReduction
        {
            get
            {
                return ScriptLocalization.Get("KingTaxReduction");
            }
        }
		
		/// <summary>
		/// Kingdom comes after KingTax and KingTaxReduction because, after the shared 'King', 'T'
		/// (0x54) sorts before 'd' (0x64).
		/// </summary>
		public static string Kingdom
        {
            get
            {
                return ScriptLocalization.Get("Kingdom");
            }
        }
		
		public static string KingdomCoord
        {
            get
            {
                return ScriptLocalization.Get("KingdomCoord");
            }
        }
		
		/// <summary>
		/// The expired-pass report uses three keys, Message, Subtitle and Title, each read by its
		/// own property.
		/// </summary>
		public static string KingdomPassExpiredReportMessage
        {
            get
            {
                return ScriptLocalization.Get("KingdomPassExpiredReportMessage");
            }
        }
		
		public static string KingdomPassExpiredReportSubtitle
        {
            get
            {
                return ScriptLocalization.Get("KingdomPassExpiredReportSubtitle");
            }
        }
		
		public static string KingdomPassExpiredReportTitle
        {
            get
            {
                return ScriptLocalization.Get("KingdomPassExpiredReportTitle");
            }
        }
		
		/// <summary>
		/// The capitalised form is its own key rather than Kingdom passed through ToUpper. Its text
		/// comes straight from the term, so any casing rules of a language live in the translation
		/// and not in code.
		/// </summary>
		public static string KingdomUppercase
        {
            get
            {
                return ScriptLocalization.Get("KingdomUppercase");
            }
        }
		
		public static string KnightHiredText
        {
            get
            {
                return ScriptLocalization.Get("KnightHiredText");
            }
        }
		
		public static string KnightSelectTroopsText
        {
            get
            {
                return ScriptLocalization.Get("KnightSelectTroopsText");
            }
        }
		
		/// <summary>
		/// Knights Hall uses only a Building key and a BuildingDescription key. That shape differs
		/// from the four-suffix building set, so adding Name or Tip to its prefix does not give a
		/// key that has an accessor here.
		/// </summary>
		public static string KnightsHallBuilding
        {
            get
            {
                return ScriptLocalization.Get("KnightsHallBuilding");
            }
        }
		
		public static string KnightsHallBuildingDescription
        {
            get
            {
                return ScriptLocalization.Get("KnightsHallBuildingDescription");
            }
        }
		
		public static string Korean
        {
            get
            {
                return ScriptLocalization.Get("Korean");
            }
        }
		
		/// <summary>
		/// The second K is a capital here, while KvkEventKillTier2 to Tier4 use 'Kvk'. A kill-tier
		/// key built from one shared prefix would therefore match tier 1 only with 'KvK' and tiers
		/// 2 to 4 only with 'Kvk'. Ordinal order puts 'K' (0x4B) before 'k' (0x6B), which is why
		/// this entry stands before every Kvk key.
		/// </summary>
		public static string KvKEventKillTier1
        {
            get
            {
                return ScriptLocalization.Get("KvKEventKillTier1");
            }
        }
		
		/// <summary>
		/// Alliance points are split into a Description key and a Title key. KvkAlliancePrizesTitle
		/// follows with no matching description key among these accessors.
		/// </summary>
		public static string KvkAlliancePointsDescription
        {
            get
            {
                return ScriptLocalization.Get("KvkAlliancePointsDescription");
            }
        }
		
		public static string KvkAlliancePointsTitle
        {
            get
            {
                return ScriptLocalization.Get("KvkAlliancePointsTitle");
            }
        }
		
		public static string KvkAlliancePrizesTitle
        {
            get
            {
                return ScriptLocalization.Get("KvkAlliancePrizesTitle");
            }
        }
		
		public static string KvkCombatants
        {
            get
            {
                return ScriptLocalization.Get("KvkCombatants");
            }
        }
		
		/// <summary>
		/// KvkDescription and KvkDescriptionKill are separate terms; the Kill suffix picks a second
		/// text and is not a value passed in. KvkMyPointsDescription and KvkMyPointsDescriptionKill
		/// repeat the same pattern.
		/// </summary>
		public static string KvkDescription
        {
            get
            {
                return ScriptLocalization.Get("KvkDescription");
            }
        }
		
		public static string KvkDescriptionKill
        {
            get
            {
                return ScriptLocalization.Get("KvkDescriptionKill");
            }
        }
		
		/// <summary>
		/// Injure tiers 1 to 4 all use the 'Kvk' prefix, so they are consistent among themselves.
		/// Only the kill tiers mix the two casings.
		/// </summary>
		public static string KvkEventInjureTier1
        {
            get
            {
                return ScriptLocalization.Get("KvkEventInjureTier1");
            }
        }
		
		public static string KvkEventInjureTier2
        {
            get
            {
                return ScriptLocalization.Get("KvkEventInjureTier2");
            }
        }
		
		public static string KvkEventInjureTier3
        {
            get
            {
                return ScriptLocalization.Get("KvkEventInjureTier3");
            }
        }
		
		public static string KvkEventInjureTier4
        {
            get
            {
                return ScriptLocalization.Get("KvkEventInjureTier4");
            }
        }
		
		public static string KvkEventKillTier2
        {
            get
            {
                return ScriptLocalization.Get("KvkEventKillTier2");
            }
        }
		
		public static string KvkEventKillTier3
        {
            get
            {
                return ScriptLocalization.Get("KvkEventKillTier3");
            }
        }
		
		public static string KvkEventKillTier4
        {
            get
            {
                return ScriptLocalization.Get("KvkEventKillTier4");
            }
        }
		
		public static string KvkEventTitle
        {
            get
            {
                return ScriptLocalization.Get("KvkEventTitle");
            }
        }
		
		public static string KvkGoToKingdomButton
        {
            get
            {
                return ScriptLocalization.Get("KvkGoToKingdomButton");
            }
        }
		
		public static string KvkHistoryWinner
        {
            get
            {
                return ScriptLocalization.Get("KvkHistoryWinner");
            }
        }
		
		public static string KvkHowItWorksButton
        {
            get
            {
                return ScriptLocalization.Get("KvkHowItWorksButton");
            }
        }
		
		public static string KvkHowItWorksDescription
        {
            get
            {
                return ScriptLocalization.Get("KvkHowItWorksDescription");
            }
        }
		
		public static string KvkHowItWorksLeaderboardTitle
        {
            get
            {
                return ScriptLocalization.Get("KvkHowItWorksLeaderboardTitle");
            }
        }
		
		/// <summary>
		/// The plural 's' appears in LeaderboardsDescription but not in LeaderboardTitle. The two
		/// keys of this pair do not share a stem, so neither can be derived from the other by
		/// swapping the suffix.
		/// </summary>
		public static string KvkHowItWorksLeaderboardsDescription
        {
            get
            {
                return ScriptLocalization.Get("KvkHowItWorksLeaderboardsDescription");
            }
        }
		
		public static string KvkHowItWorksPointsDescription
        {
            get
            {
                return ScriptLocalization.Get("KvkHowItWorksPointsDescription");
            }
        }
		
		public static string KvkHowItWorksWinningKingdomDescription
        {
            get
            {
                return ScriptLocalization.Get("KvkHowItWorksWinningKingdomDescription");
            }
        }
		
		public static string KvkHowItWorksWinningKingdomTitle
        {
            get
            {
                return ScriptLocalization.Get("KvkHowItWorksWinningKingdomTitle");
            }
        }
		
		public static string KvkMyPointsDescription
        {
            get
            {
                return ScriptLocalization.Get("KvkMyPointsDescription");
            }
        }
		
		public static string KvkMyPointsDescriptionKill
        {
            get
            {
                return ScriptLocalization.Get("KvkMyPointsDescriptionKill");
            }
        }
		
		public static string KvkMyPointsTitle
        {
            get
            {
                return ScriptLocalization.Get("KvkMyPointsTitle");
            }
        }
		
		public static string KvkMyPrizesTitle
        {
            get
            {
                return ScriptLocalization.Get("KvkMyPrizesTitle");
            }
        }
		
		public static string KvkTeleportPopupText
        {
            get
            {
                return ScriptLocalization.Get("KvkTeleportPopupText");
            }
        }
		
		/// <summary>
		/// The digits 100 and 10 are literal parts of these keys; no list size is passed in, so the
		/// texts cannot follow a different size on their own. KvkTop100PlayersTitle sorts first
		/// because, after 'KvkTop10', '0' (0x30) comes before 'A' (0x41).
		/// </summary>
		public static string KvkTop100PlayersTitle
        {
            get
            {
                return ScriptLocalization.Get("KvkTop100PlayersTitle");
            }
        }
		
		public static string KvkTop10AlliancesTitle
        {
            get
            {
                return ScriptLocalization.Get("KvkTop10AlliancesTitle");
            }
        }
		
		public static string KvkWinnersPrizeDescription
        {
            get
            {
                return ScriptLocalization.Get("KvkWinnersPrizeDescription");
            }
        }
		
		public static string KvkWinnersPrizeTitle
        {
            get
            {
                return ScriptLocalization.Get("KvkWinnersPrizeTitle");
            }
        }
		
		public static string LandmarkChangePosition
        {
            get
            {
                return ScriptLocalization.Get("LandmarkChangePosition");
            }
        }
		
		/// <summary>
		/// Language and LanguageSettings are separate keys: the bare word and the settings label
		/// are translated independently.
		/// </summary>
		public static string Language
        {
            get
            {
                return ScriptLocalization.Get("Language");
            }
        }
		
		public static string LanguageSettings
        {
            get
            {
                return ScriptLocalization.Get("LanguageSettings");
            }
        }
		
		public static string LastSeenOnline
        {
            get
            {
                return ScriptLocalization.Get("LastSeenOnline");
            }
        }
		
		/// <summary>
		/// LastSeenOnline and this key differ by more than the Today suffix. Neither can be
		/// obtained by adding text to the other, so each is kept as written.
		/// </summary>
		public static string LastSeeonOnlineToday
        {
            get
            {
                return ScriptLocalization.Get("LastSeeonOnlineToday");
            }
        }
		
		public static string Latvian
        {
            get
            {
                return ScriptLocalization.Get("Latvian");
            }
        }
		
		public static string Leader
        {
            get
            {
                return ScriptLocalization.Get("Leader");
            }
        }
		
		public static string Leaderboard
        {
            get
            {
                return ScriptLocalization.Get("Leaderboard");
            }
        }
		
		/// <summary>
		/// A leadership transfer uses four keys: a Failed title and a Succesful title, each with
		/// its own Description key. The caller reads one pair according to the outcome.
		/// </summary>
		public static string LeadershipTransferFailed
        {
            get
            {
                return ScriptLocalization.Get("LeadershipTransferFailed");
            }
        }
		
		public static string LeadershipTransferSuccesful
        {
            get
            {
                return ScriptLocalization.Get("LeadershipTransferSuccesful");
            }
        }
		
		public static string LeadershipTransferedFailedDescription
        {
            get
            {
                return ScriptLocalization.Get("LeadershipTransferedFailedDescription");
            }
        }
		
		public static string LeadershipTransferedSuccesfulDescription
        {
            get
            {
                return ScriptLocalization.Get("LeadershipTransferedSuccesfulDescription");
            }
        }
		
		public static string LeaveAlliance
        {
            get
            {
                return ScriptLocalization.Get("LeaveAlliance");
            }
        }
		
		public static string LeaveAllianceFailed
        {
            get
            {
                return ScriptLocalization.Get("LeaveAllianceFailed");
            }
        }
		
		public static string LeaveAllianceSuccess
        {
            get
            {
                return ScriptLocalization.Get("LeaveAllianceSuccess");
            }
        }
		
		/// <summary>
		/// Leaving a conversation uses a label key and a separate Confirmation key, so the question
		/// shown before leaving is translated apart from the button text.
		/// </summary>
		public static string LeaveConversation
        {
            get
            {
                return ScriptLocalization.Get("LeaveConversation");
            }
        }
		
		public static string LeaveConversationConfirmation
        {
            get
            {
                return ScriptLocalization.Get("LeaveConversationConfirmation");
            }
        }
		
		public static string LegendaryDailyQuest
        {
            get
            {
                return ScriptLocalization.Get("LegendaryDailyQuest");
            }
        }
		
		public static string Level
        {
            get
            {
                return ScriptLocalization.Get("Level");
            }
        }
		
		public static string LevelUp
        {
            get
            {
                return ScriptLocalization.Get("LevelUp");
            }
        }
		
		public static string Lithuanian
        {
            get
            {
                return ScriptLocalization.Get("Lithuanian");
            }
        }
		
		/// <summary>
		/// The three loading keys (plain, the friends-list gold-mine wait, and game start) are
		/// independent texts for different waits.
		/// </summary>
		public static string Loading
        {
            get
            {
                return ScriptLocalization.Get("Loading");
            }
        }
		
		public static string LoadingFriendsListGoldMine
        {
            get
            {
                return ScriptLocalization.Get("LoadingFriendsListGoldMine");
            }
        }
		
		public static string LoadingGame
        {
            get
            {
                return ScriptLocalization.Get("LoadingGame");
            }
        }
		
		/// <summary>
		/// Login and Logout are placed apart by the two LoginStreakDanger push keys, because
		/// 'Login' is a prefix of 'LoginStreak' and 'i' (0x69) precedes 'o' (0x6F).
		/// </summary>
		public static string Login
        {
            get
            {
                return ScriptLocalization.Get("Login");
            }
        }
		
		public static string LoginStreakDangerPushNotificationSubtitle
        {
            get
            {
                return ScriptLocalization.Get("LoginStreakDangerPushNotificationSubtitle");
            }
        }
		
		public static string LoginStreakDangerPushNotificationTickerText
        {
            get
            {
                return ScriptLocalization.Get("LoginStreakDangerPushNotificationTickerText");
            }
        }
		
		public static string Logout
        {
            get
            {
                return ScriptLocalization.Get("Logout");
            }
        }
		
		public static string LordAway
        {
            get
            {
                return ScriptLocalization.Get("LordAway");
            }
        }
		
		public static string LordBonusesInfo
        {
            get
            {
                return ScriptLocalization.Get("LordBonusesInfo");
            }
        }
		
		public static string LordBoosts
        {
            get
            {
                return ScriptLocalization.Get("LordBoosts");
            }
        }
		
		public static string LordDefending
        {
            get
            {
                return ScriptLocalization.Get("LordDefending");
            }
        }
		
		public static string LordInfo
        {
            get
            {
                return ScriptLocalization.Get("LordInfo");
            }
        }
		
		public static string LordMoreMenu
        {
            get
            {
                return ScriptLocalization.Get("LordMoreMenu");
            }
        }
		
		public static string LordName
        {
            get
            {
                return ScriptLocalization.Get("LordName");
            }
        }
		
		public static string LordOfPlayerName
        {
            get
            {
                return ScriptLocalization.Get("LordOfPlayerName");
            }
        }
		
		public static string LordSkillTree
        {
            get
            {
                return ScriptLocalization.Get("LordSkillTree");
            }
        }
		
		public static string LordSkillTreeToolTip
        {
            get
            {
                return ScriptLocalization.Get("LordSkillTreeToolTip");
            }
        }
		
		/// <summary>
		/// LordXP, LordXPShortTitle and LordXpBonus run in this order because 'P' (0x50) comes
		/// before 'p' (0x70). The full and short XP titles are two keys, so the caller picks the
		/// one that fits the space it has.
		/// </summary>
		public static string LordXP
        {
            get
            {
                return ScriptLocalization.Get("LordXP");
            }
        }
		
		public static string LordXPShortTitle
        {
            get
            {
                return ScriptLocalization.Get("LordXPShortTitle");
            }
        }
		
		public static string LordXpBonus
        {
            get
            {
                return ScriptLocalization.Get("LordXpBonus");
            }
        }
		
		public static string LordXpItemMissing
        {
            get
            {
                return ScriptLocalization.Get("LordXpItemMissing");
            }
        }
		
		public static string LostConnection
        {
            get
            {
                return ScriptLocalization.Get("LostConnection");
            }
        }
		
		public static string Loyalty
        {
            get
            {
                return ScriptLocalization.Get("Loyalty");
            }
        }
		
		/// <summary>
		/// LumberCamp repeats the four-key building set with the same suffix spellings, so its
		/// accessors differ from the hospital's only by prefix.
		/// </summary>
		public static string LumberCampBuildingLongDescription
        {
            get
            {
                return ScriptLocalization.Get("LumberCampBuildingLongDescription");
            }
        }
		
		public static string LumberCampBuildingName
        {
            get
            {
                return ScriptLocalization.Get("LumberCampBuildingName");
            }
        }
		
		public static string LumberCampBuildingShortDescription
        {
            get
            {
                return ScriptLocalization.Get("LumberCampBuildingShortDescription");
            }
        }
		
		public static string LumberCampBuildingTip
        {
            get
            {
                return ScriptLocalization.Get("LumberCampBuildingTip");
            }
        }
		
		public static string MailAll
        {
            get
            {
                return ScriptLocalization.Get("MailAll");
            }
        }
		
		public static string MailBottomMenu
        {
            get
            {
                return ScriptLocalization.Get("MailBottomMenu");
            }
        }
		
		public static string MailMenu
        {
            get
            {
                return ScriptLocalization.Get("MailMenu");
            }
        }
		
		/// <summary>
		/// Maintenance has a bare key plus Description and Title keys; a maintenance screen's
		/// heading and body come from two separate lookups.
		/// </summary>
		public static string Maintenance
        {
            get
            {
                return ScriptLocalization.Get("Maintenance");
            }
        }
		
		public static string MaintenanceDescription
        {
            get
            {
                return ScriptLocalization.Get("MaintenanceDescription");
            }
        }
		
		public static string MaintenanceTitle
        {
            get
            {
                return ScriptLocalization.Get("MaintenanceTitle");
            }
        }
		
		public static string Manage
        {
            get
            {
                return ScriptLocalization.Get("Manage");
            }
        }
		
		/// <summary>
		/// The key 'Manage Alliance' has a space and is a different key from ManageAlliance just
		/// below. Each property returns its own term's text, and the two may differ. The space
		/// again sorts first.
		/// </summary>
		public static string Manage_Alliance
        {
            get
            {
                return ScriptLocalization.Get("Manage Alliance");
            }
        }
		
		public static string ManageAlliance
        {
            get
            {
                return ScriptLocalization.Get("ManageAlliance");
            }
        }
		
		public static string March
        {
            get
            {
                return ScriptLocalization.Get("March");
            }
        }
		
		public static string MarchCapacity
        {
            get
            {
                return ScriptLocalization.Get("MarchCapacity");
            }
        }
		
		/// <summary>
		/// Keep this literal exactly as written: it is passed to Get unchanged, and any change to
		/// its letters makes it a different key.
		/// </summary>
		public static string MarchCategoryRecommenedQuest
        {
            get
            {
                return ScriptLocalization.Get("MarchCategoryRecommenedQuest");
            }
        }
		
		public static string MarchMenu
        {
            get
            {
                return ScriptLocalization.Get("MarchMenu");
            }
        }
		
		/// <summary>
		/// The march menu keys share the 'MarchMenu' prefix (CollisionWarning, Description, GoTo,
		/// Recall, SpeedUp, Tip, Troops). MarchRecall and its Info keys further down are separate
		/// terms from MarchMenuRecall.
		/// </summary>
		public static string MarchMenuCollisionWarning
        {
            get
            {
                return ScriptLocalization.Get("MarchMenuCollisionWarning");
            }
        }
		
		public static string MarchMenuDescription
        {
            get
            {
                return ScriptLocalization.Get("MarchMenuDescription");
            }
        }
		
		public static string MarchMenuGoTo
        {
            get
            {
                return ScriptLocalization.Get("MarchMenuGoTo");
            }
        }
		
		public static string MarchMenuRecall
        {
            get
            {
                return ScriptLocalization.Get("MarchMenuRecall");
            }
        }
		
		public static string MarchMenuSpeedUp
        {
            get
            {
                return ScriptLocalization.Get("MarchMenuSpeedUp");
            }
        }
		
		public static string MarchMenuTip
        {
            get
            {
                return ScriptLocalization.Get("MarchMenuTip");
            }
        }
		
		public static string MarchMenuTroops
        {
            get
            {
                return ScriptLocalization.Get("MarchMenuTroops");
            }
        }
		
		public static string MarchPreset
        {
            get
            {
                return ScriptLocalization.Get("MarchPreset");
            }
        }
		
		public static string MarchPresetNotSet
        {
            get
            {
                return ScriptLocalization.Get("MarchPresetNotSet");
            }
        }
		
		public static string MarchPresetsTabTitle
        {
            get
            {
                return ScriptLocalization.Get("MarchPresetsTabTitle");
            }
        }
		
		public static string MarchRecall
        {
            get
            {
                return ScriptLocalization.Get("MarchRecall");
            }
        }
		
		public static string MarchRecallDescription
        {
            get
            {
                return ScriptLocalization.Get("MarchRecallDescription");
            }
        }
		
		public static string MarchRecallInfo
        {
            get
            {
                return ScriptLocalization.Get("MarchRecallInfo");
            }
        }
		
		public static string MarchRecallInfoDescription
        {
            get
            {
                return ScriptLocalization.Get("MarchRecallInfoDescription");
            }
        }
		
		public static string MarchReturnGatherReportInsideDetailsText
        {
            get
            {
                return ScriptLocalization.Get("MarchReturnGatherReportInsideDetailsText");
            }
        }
		
		public static string MarchReturnGatherReportInsideText
        {
            get
            {
                return ScriptLocalization.Get("MarchReturnGatherReportInsideText");
            }
        }
		
		public static string MarchReturnScoutReportInsideDetailsText
        {
            get
            {
                return ScriptLocalization.Get("MarchReturnScoutReportInsideDetailsText");
            }
        }
		
		/// <summary>
		/// The warning for a march larger than its capacity is split into a Message key and a Title
		/// key. It is separate from MaxMarchCapacityReached and its Description, which follow
		/// later.
		/// </summary>
		public static string MarchSizeBiggerThanCapacityMessage
        {
            get
            {
                return ScriptLocalization.Get("MarchSizeBiggerThanCapacityMessage");
            }
        }
		
		public static string MarchSizeBiggerThanCapacityTitle
        {
            get
            {
                return ScriptLocalization.Get("MarchSizeBiggerThanCapacityTitle");
            }
        }
		
		public static string MarchType
        {
            get
            {
                return ScriptLocalization.Get("MarchType");
            }
        }
		
		/// <summary>
		/// Each march type (Attack, Scout, Trade) has its own key next to the MarchType label key.
		/// A caller holding a type value reads the matching property; no lookup by type happens
		/// here.
		/// </summary>
		public static string MarchTypeAttack
        {
            get
            {
                return ScriptLocalization.Get("MarchTypeAttack");
            }
        }
		
		public static string MarchTypeScout
        {
            get
            {
                return ScriptLocalization.Get("MarchTypeScout");
            }
        }
		
		public static string MarchTypeTrade
        {
            get
            {
                return ScriptLocalization.Get("MarchTypeTrade");
            }
        }
		
		public static string MarchWithNoLord
        {
            get
            {
                return ScriptLocalization.Get("MarchWithNoLord");
            }
        }
		
		/// <summary>
		/// MarchesMenu and MarchMenu are different keys, differing by 'es'. MarchesMenu sorts after
		/// MarchWithNoLord because 'W' (0x57) precedes 'e' (0x65).
		/// </summary>
		public static string MarchesMenu
        {
            get
            {
                return ScriptLocalization.Get("MarchesMenu");
            }
        }
		
		public static string Marching
        {
            get
            {
                return ScriptLocalization.Get("Marching");
            }
        }
		
		public static string MarchingTo
        {
            get
            {
                return ScriptLocalization.Get("MarchingTo");
            }
        }
		
		/// <summary>
		/// Marketplace completes the building sets with the same four suffixes.
		/// MarketplaceNoAlliance follows as an extra key that is not part of the set.
		/// </summary>
		public static string MarketplaceBuildingLongDescription
        {
            get
            {
                return ScriptLocalization.Get("MarketplaceBuildingLongDescription");
            }
        }
		
		public static string MarketplaceBuildingName
        {
            get
            {
                return ScriptLocalization.Get("MarketplaceBuildingName");
            }
        }
		
		public static string MarketplaceBuildingShortDescription
        {
            get
            {
                return ScriptLocalization.Get("MarketplaceBuildingShortDescription");
            }
        }
		
		public static string MarketplaceBuildingTip
        {
            get
            {
                return ScriptLocalization.Get("MarketplaceBuildingTip");
            }
        }
		
		public static string MarketplaceNoAlliance
        {
            get
            {
                return ScriptLocalization.Get("MarketplaceNoAlliance");
            }
        }
		
		public static string MaterialsFound
        {
            get
            {
                return ScriptLocalization.Get("MaterialsFound");
            }
        }
		
		public static string MaxAllianceHelp
        {
            get
            {
                return ScriptLocalization.Get("MaxAllianceHelp");
            }
        }
		
		/// <summary>
		/// Limit messages mix 'Max' and 'Maximum' prefixes. The MaximumBookmarkSlots pair sorts
		/// after MaxStaminaErrorTitle because, after 'Max', 'S' (0x53) precedes 'i' (0x69).
		/// </summary>
		public static string MaxFlagsReachedPopupText
        {
            get
            {
                return ScriptLocalization.Get("MaxFlagsReachedPopupText");
            }
        }
		
		public static string MaxFlagsReachedPopupTitle
        {
            get
            {
                return ScriptLocalization.Get("MaxFlagsReachedPopupTitle");
            }
        }
		
		public static string MaxMarchCapacityReached
        {
            get
            {
                return ScriptLocalization.Get("MaxMarchCapacityReached");
            }
        }
		
		public static string MaxMarchCapacityReachedDescription
        {
            get
            {
                return ScriptLocalization.Get("MaxMarchCapacityReachedDescription");
            }
        }
		
		public static string MaxStaminaErrorDescription
        {
            get
            {
                return ScriptLocalization.Get("MaxStaminaErrorDescription");
            }
        }
		
		public static string MaxStaminaErrorTitle
        {
            get
            {
                return ScriptLocalization.Get("MaxStaminaErrorTitle");
            }
        }
		
		public static string MaximumBookmarkSlotsNotificationDescription
        {
            get
            {
                return ScriptLocalization.Get("MaximumBookmarkSlotsNotificationDescription");
            }
        }
		
		public static string MaximumBookmarkSlotsNotificationTitle
        {
            get
            {
                return ScriptLocalization.Get("MaximumBookmarkSlotsNotificationTitle");
            }
        }
		
		public static string Members
        {
            get
            {
                return ScriptLocalization.Get("Members");
            }
        }
		
		public static string MembersStats
        {
            get
            {
                return ScriptLocalization.Get("MembersStats");
            }
        }
		
		public static string MessageName
        {
            get
            {
                return ScriptLocalization.Get("MessageName");
            }
        }
		
		/// <summary>
		/// A message that was not sent uses a Message key and a Title key, each read on its own.
		/// </summary>
		public static string MessageNotSentNotificationMessage
        {
            get
            {
                return ScriptLocalization.Get("MessageNotSentNotificationMessage");
            }
        }
		
		public static string MessageNotSentNotificationTitle
        {
            get
            {
                return ScriptLocalization.Get("MessageNotSentNotificationTitle");
            }
        }
		
		public static string Military
        {
            get
            {
                return ScriptLocalization.Get("Military");
            }
        }
		
		public static string MilitaryResearches
        {
            get
            {
                return ScriptLocalization.Get("MilitaryResearches");
            }
        }
		
		public static string Minute
        {
            get
            {
                return ScriptLocalization.Get("Minute");
            }
        }
		
		public static string Minutes
        {
            get
            {
                return ScriptLocalization.Get("Minutes");
            }
        }
		
		public static string MiscellaneousQuests
        {
            get
            {
                return ScriptLocalization.Get("MiscellaneousQuests");
            }
        }
		
		/// <summary>
		/// The key 'Modify Rank' has a space, so the property has an underscore. It follows
		/// MiscellaneousQuests because 'i' (0x69) precedes 'o' (0x6F) after the shared 'M'.
		/// </summary>
		public static string Modify_Rank
        {
            get
            {
                return ScriptLocalization.Get("Modify Rank");
            }
        }
		
		public static string MonsterLevelNotReached
        {
            get
            {
                return ScriptLocalization.Get("MonsterLevelNotReached");
            }
        }
		
		public static string MonsterLevelTitlePopUp
        {
            get
            {
                return ScriptLocalization.Get("MonsterLevelTitlePopUp");
            }
        }
		
		/// <summary>
		/// The monster report has a Title key and a defeat message key; a victory message is not
		/// among these accessors.
		/// </summary>
		public static string MonsterReportDefeatMessage
        {
            get
            {
                return ScriptLocalization.Get("MonsterReportDefeatMessage");
            }
        }
		
		public static string MonsterReportTitle
        {
            get
            {
                return ScriptLocalization.Get("MonsterReportTitle");
            }
        }
		
		public static string More
        {
            get
            {
                return ScriptLocalization.Get("More");
            }
        }
		
		/// <summary>
		/// More, MoreButton and MoreButtonMenu are three separate keys. Even where one language
		/// uses the same word for all of them, each lookup reads its own term, so each term needs
		/// its own entry.
		/// </summary>
		public static string MoreButton
        {
            get
            {
                return ScriptLocalization.Get("MoreButton");
            }
        }
		
		public static string MoreButtonMenu
        {
            get
            {
                return ScriptLocalization.Get("MoreButtonMenu");
            }
        }
		
		public static string MoreGames
        {
            get
            {
                return ScriptLocalization.Get("MoreGames");
            }
        }

		public static string MoreInformation
        {
            get
            {
                return ScriptLocalization.Get("MoreInformation");
            }
        }
		
		/// <summary>
		/// MoreInformation and MoreInformationTitleWindow are separate: the window title is
		/// translated apart from the label that opens it.
		/// </summary>
		public static string MoreInformationTitleWindow
        {
            get
            {
                return ScriptLocalization.Get("MoreInformationTitleWindow");
            }
        }
		
		public static string MoreRewardsButton
        {
            get
            {
                return ScriptLocalization.Get("MoreRewardsButton");
            }
        }
		
		public static string Music
        {
            get
            {
                return ScriptLocalization.Get("Music");
            }
        }
		
		/// <summary>
		/// The alliance rank and the player's own rank on the leaderboard use two keys,
		/// MyAllianceRankLeaderboard and MyRankLeaderboard.
		/// </summary>
		public static string MyAllianceRankLeaderboard
        {
            get
            {
                return ScriptLocalization.Get("MyAllianceRankLeaderboard");
            }
        }
		
		public static string MyFlags
        {
            get
            {
                return ScriptLocalization.Get("MyFlags");
            }
        }
		
		public static string MyItems
        {
            get
            {
                return ScriptLocalization.Get("MyItems");
            }
        }
		
		public static string MyPoints
        {
            get
            {
                return ScriptLocalization.Get("MyPoints");
            }
        }
		
		public static string MyRankLeaderboard
        {
            get
            {
                return ScriptLocalization.Get("MyRankLeaderboard");
            }
        }
		
		public static string NameTaken
        {
            get
            {
                return ScriptLocalization.Get("NameTaken");
            }
        }
		
		/// <summary>
		/// Running short of gold is reported through a Description key and a Title key, read as two
		/// lookups.
		/// </summary>
		public static string NeedMoreGoldDescription
        {
            get
            {
                return ScriptLocalization.Get("NeedMoreGoldDescription");
            }
        }
		
		public static string NeedMoreGoldTitle
        {
            get
            {
                return ScriptLocalization.Get("NeedMoreGoldTitle");
            }
        }
		
		public static string NewFeaturesPushNotificationSubtitle
        {
            get
            {
                return ScriptLocalization.Get("NewFeaturesPushNotificationSubtitle");
            }
        }
		
		public static string NewFeaturesPushNotificationTickerText
        {
            get
            {
                return ScriptLocalization.Get("NewFeaturesPushNotificationTickerText");
            }
        }
		
		public static string NewGameConfirmation
        {
            get
            {
                return ScriptLocalization.Get("NewGameConfirmation");
            }
        }
		
		public static string NewPlayerPackDescription
        {
            get
            {
                return ScriptLocalization.Get("NewPlayerPackDescription");
            }
        }
		
		public static string NewPlayerPackTitle
        {
            get
            {
                return ScriptLocalization.Get("NewPlayerPackTitle");
            }
        }
		
		public static string NextRank
        {
            get
            {
                return ScriptLocalization.Get("NextRank");
            }
        }
		
		/// <summary>
		/// No is a whole key on its own. NoAllianceQuestsAvailable and NoBlockedUsers follow it
		/// because a key that is a prefix of another sorts first in ordinal order.
		/// </summary>
		public static string No
        {
            get
            {
                return ScriptLocalization.Get("No");
            }
        }
		
		public static string NoAllianceQuestsAvailable
        {
            get
            {
                return ScriptLocalization.Get("NoAllianceQuestsAvailable");
            }
        }
		
		/// <summary>
		/// The empty-list text for blocked users is an ordinary key like the rest. Whether it is
		/// shown is decided by the caller, since this getter never looks at the list.
		/// </summary>
		public static string NoBlockedUsers
        {
            get
            {
                return ScriptLocalization.Get("NoBlockedUsers");
            }
        }	
	}
}
