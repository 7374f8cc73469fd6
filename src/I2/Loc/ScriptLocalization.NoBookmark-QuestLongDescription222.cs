/*
 * Maps fixed text keys to the strings that Get returns, with one read-only static property per
 * key, so callers write a property name instead of a quoted key. Every getter follows the same
 * path: it passes one literal key to Get and returns that result unchanged, with no caching,
 * formatting or fallback of its own. Nothing is stored between reads, so the class keeps no shared
 * state and needs no call order. The accessors are listed in the ordinal character order of their
 * key strings, not of their property names, which explains several placements below.
 */
namespace I2.Loc
{
    public static partial class ScriptLocalization
    {
        /// <summary>
        /// The quoted literal handed to Get is the only link between this property and its term.
        /// The property name happens to copy the key, but renaming the property leaves the lookup
        /// unchanged, while editing the string points it at a different term.
        /// </summary>
        public static string NoBookmarkItemAvailableInformation
        {
            get
            {
                // Get runs on every read instead of once, so a read made after the language
                // changes comes from a fresh call. A caller that keeps the returned string in its
                // own field keeps the earlier text, because that stored reference never updates.
                return Get("NoBookmarkItemAvailableInformation");
            }
        }

        /// <summary>
        /// NoBookmarksNotice comes before NoBookmarksOfThisTypeNotice because, at the first
        /// character where they differ, 'N' has a lower code than 'O'. Ordering follows character
        /// codes, not topic.
        /// </summary>
        public static string NoBookmarksNotice
        {
            get
            {
                return Get("NoBookmarksNotice");
            }
        }

        /// <summary>
        /// This notice and the one above pass different keys, so each resolves on its own. Showing
        /// one never reads the other.
        /// </summary>
        public static string NoBookmarksOfThisTypeNotice
        {
            get
            {
                return Get("NoBookmarksOfThisTypeNotice");
            }
        }

        /// <summary>
        /// The MoreMenu message and title are separate keys. A screen that shows both reads two
        /// properties and makes two Get calls. "Message" sorts ahead of "Title" because 'M'
        /// precedes 'T'.
        /// </summary>
        public static string NoBuildingMessageMoreMenu
        {
            get
            {
                return Get("NoBuildingMessageMoreMenu");
            }
        }

        public static string NoBuildingTitleMoreMenu
        {
            get
            {
                return Get("NoBuildingTitleMoreMenu");
            }
        }

        /// <summary>
        /// The key repeats the property name character for character, including its spelling.
        /// Changing the spelling in only one of the two makes them differ, and the lookup follows
        /// the quoted string alone.
        /// </summary>
        public static string NoBuldingDescription
        {
            get
            {
                return Get("NoBuldingDescription");
            }
        }

        /// <summary>
        /// NoBulding keys sort after the NoBuilding keys because "NoBui" and "NoBul" first differ
        /// at 'i' versus 'l', and 'i' has the lower code.
        /// </summary>
        public static string NoBuldingTitle
        {
            get
            {
                return Get("NoBuldingTitle");
            }
        }

        /// <summary>
        /// The daily-quest notice and the VIP-quest notice further down are far apart in this list
        /// only because of key order. Nothing in the code relates them, and each is an independent
        /// Get call.
        /// </summary>
        public static string NoDailyQuestsAvailable
        {
            get
            {
                return Get("NoDailyQuestsAvailable");
            }
        }

        /// <summary>
        /// NoDefenseRalliesActive and its ToolTip variant are two terms. The shorter key comes
        /// first because it is a prefix of the longer one, a rule that holds for every such pair
        /// here.
        /// </summary>
        public static string NoDefenseRalliesActive
        {
            get
            {
                return Get("NoDefenseRalliesActive");
            }
        }

        public static string NoDefenseRalliesActiveToolTip
        {
            get
            {
                return Get("NoDefenseRalliesActiveToolTip");
            }
        }

        /// <summary>
        /// This key and the two NoReset…PresetItem keys differ by a single word. All three are
        /// plain string properties, so the compiler cannot tell if a caller reads the wrong one;
        /// the other text would simply appear.
        /// </summary>
        public static string NoEquipHeroPresetItem
        {
            get
            {
                return Get("NoEquipHeroPresetItem");
            }
        }

        public static string NoEventUserMessage
        {
            get
            {
                return Get("NoEventUserMessage");
            }
        }

        /// <summary>
        /// NoGoldMine follows NoEventUserMessage and comes before NoIncomingMarchTowardsCastle
        /// purely by the codes of 'E', 'G' and 'I'.
        /// </summary>
        public static string NoGoldMine
        {
            get
            {
                return Get("NoGoldMine");
            }
        }

        public static string NoIncomingMarchTowardsCastle
        {
            get
            {
                return Get("NoIncomingMarchTowardsCastle");
            }
        }

        /// <summary>
        /// NoInjuredTroops precedes NoInternetConnection… because "NoInj" and "NoInt" differ at 'j'
        /// versus 't'.
        /// </summary>
        public static string NoInjuredTroops
        {
            get
            {
                return Get("NoInjuredTroops");
            }
        }

        /// <summary>
        /// A title and its description come as two keys. "Description" sorts ahead of "Title" since
        /// 'D' precedes 'T', so in this list a description can appear above the title it goes with.
        /// </summary>
        public static string NoInternetConnectionDescription
        {
            get
            {
                return Get("NoInternetConnectionDescription");
            }
        }

        public static string NoInternetConnectionTitle
        {
            get
            {
                return Get("NoInternetConnectionTitle");
            }
        }

        /// <summary>
        /// NoItems sorts just before NoItemsToBuy because it is a prefix of that key. They remain
        /// separate terms, and reading one does not fetch the other.
        /// </summary>
        public static string NoItems
        {
            get
            {
                return Get("NoItems");
            }
        }

        public static string NoItemsToBuy
        {
            get
            {
                return Get("NoItemsToBuy");
            }
        }

        /// <summary>
        /// NoLord, NoMail and NoMaterialsFound follow each other by first differing letter. NoMail
        /// precedes NoMaterialsFound because 'i' precedes 't' at the fourth letter after "No".
        /// </summary>
        public static string NoLord
        {
            get
            {
                return Get("NoLord");
            }
        }

        public static string NoMail
        {
            get
            {
                return Get("NoMail");
            }
        }

        public static string NoMaterialsFound
        {
            get
            {
                return Get("NoMaterialsFound");
            }
        }

        /// <summary>
        /// NoReferralsText through NoResults all begin with "NoRe". Their order comes from later
        /// characters: 'f', 'i', 'p', 's' in that order, since each has a higher code than the one
        /// before.
        /// </summary>
        public static string NoReferralsText
        {
            get
            {
                return Get("NoReferralsText");
            }
        }

        /// <summary>
        /// NoReinforcements and its ToolTip form a prefix pair like the rally keys above. A screen
        /// showing both makes two Get calls.
        /// </summary>
        public static string NoReinforcements
        {
            get
            {
                return Get("NoReinforcements");
            }
        }

        public static string NoReinforcementsToolTip
        {
            get
            {
                return Get("NoReinforcementsToolTip");
            }
        }

        public static string NoReports
        {
            get
            {
                return Get("NoReports");
            }
        }

        /// <summary>
        /// The two NoReset keys differ only in "Hero" versus "March". Swapping them at a call site
        /// still compiles and shows the other term, so the property a caller picks is the only
        /// guard.
        /// </summary>
        public static string NoResetHeroPresetItem
        {
            get
            {
                return Get("NoResetHeroPresetItem");
            }
        }

        public static string NoResetMarchPresetItem
        {
            get
            {
                return Get("NoResetMarchPresetItem");
            }
        }

        /// <summary>
        /// NoResourceGatheringReportText sits between the reset keys and NoResults because, after
        /// "NoRes", 'e' precedes 'o' and 'o' precedes 'u'.
        /// </summary>
        public static string NoResourceGatheringReportText
        {
            get
            {
                return Get("NoResourceGatheringReportText");
            }
        }

        public static string NoResults
        {
            get
            {
                return Get("NoResults");
            }
        }

        /// <summary>
        /// For this popup, Text precedes Title because "PopupTe" and "PopupTi" differ at 'e' versus
        /// 'i'. The two are fetched separately.
        /// </summary>
        public static string NoShieldInForestPopupText
        {
            get
            {
                return Get("NoShieldInForestPopupText");
            }
        }

        public static string NoShieldInForestPopupTitle
        {
            get
            {
                return Get("NoShieldInForestPopupTitle");
            }
        }

        /// <summary>
        /// NoSkillPointToSpend sorts between the shield popup keys and the teleport keys because
        /// 'h' precedes 'k' in "NoSh"/"NoSk", and 'S' precedes 'T'.
        /// </summary>
        public static string NoSkillPointToSpend
        {
            get
            {
                return Get("NoSkillPointToSpend");
            }
        }

        /// <summary>
        /// Each teleport notice has a Message key and a Title key. A dialog needs both properties
        /// read, and each read calls Get.
        /// </summary>
        public static string NoTeleportItemsMessage
        {
            get
            {
                return Get("NoTeleportItemsMessage");
            }
        }

        public static string NoTeleportItemsTitle
        {
            get
            {
                return Get("NoTeleportItemsTitle");
            }
        }

        /// <summary>
        /// The trade house pair follows the same Message-then-Title order as the teleport pair,
        /// decided by 'M' having a lower code than 'T'.
        /// </summary>
        public static string NoTradeHouseMessage
        {
            get
            {
                return Get("NoTradeHouseMessage");
            }
        }

        public static string NoTradeHouseTitle
        {
            get
            {
                return Get("NoTradeHouseTitle");
            }
        }

        /// <summary>
        /// NoTroops is a prefix of NoTroopsToHeal and so comes first. The two are unrelated as far
        /// as this code goes; each simply passes its own key.
        /// </summary>
        public static string NoTroops
        {
            get
            {
                return Get("NoTroops");
            }
        }

        public static string NoTroopsToHeal
        {
            get
            {
                return Get("NoTroopsToHeal");
            }
        }

        /// <summary>
        /// NoUserToHelp sorts after the NoTroops keys by 'U' following 'T'. Like every accessor
        /// here it takes no argument, so any name shown with this text is added by the caller.
        /// </summary>
        public static string NoUserToHelp
        {
            get
            {
                return Get("NoUserToHelp");
            }
        }

        /// <summary>
        /// NoVipQuestsAvailable uses mixed case "Vip" in both property and key. A caller must use
        /// this exact casing, since C# identifiers are case-sensitive.
        /// </summary>
        public static string NoVipQuestsAvailable
        {
            get
            {
                return Get("NoVipQuestsAvailable");
            }
        }

        /// <summary>
        /// The NoWar keys come after NoVip because 'W' follows 'V'. They also come ahead of
        /// NorthSideAdviserName, since every uppercase letter has a lower code than lowercase 'r'.
        /// </summary>
        public static string NoWarRalliesActive
        {
            get
            {
                return Get("NoWarRalliesActive");
            }
        }

        public static string NoWarRalliesActiveToolTip
        {
            get
            {
                return Get("NoWarRalliesActiveToolTip");
            }
        }

        /// <summary>
        /// NorthSideAdviserName starts a run of keys beginning with lowercase after "No", which is
        /// why it follows every "No" key whose next letter is uppercase.
        /// </summary>
        public static string NorthSideAdviserName
        {
            get
            {
                return Get("NorthSideAdviserName");
            }
        }

        /// <summary>
        /// Norwegian goes through the same Get path as every other term, so the string it returns
        /// is whatever Get yields for the current language, not a fixed name stored in this class.
        /// </summary>
        public static string Norwegian
        {
            get
            {
                return Get("Norwegian");
            }
        }

        /// <summary>
        /// NotEnoughGold precedes NotEnoughGoldGoToStoreToPurchase because it is a prefix of it.
        /// Choosing between the short notice and the longer one is left to the caller.
        /// </summary>
        public static string NotEnoughGold
        {
            get
            {
                return Get("NotEnoughGold");
            }
        }

        public static string NotEnoughGoldGoToStoreToPurchase
        {
            get
            {
                return Get("NotEnoughGoldGoToStoreToPurchase");
            }
        }

        /// <summary>
        /// The silver pair follows the gold pair because 'S' follows 'G'. The Description variant
        /// follows the shorter key as its prefix extension.
        /// </summary>
        public static string NotEnoughSilver
        {
            get
            {
                return Get("NotEnoughSilver");
            }
        }

        public static string NotEnoughSilverDescription
        {
            get
            {
                return Get("NotEnoughSilverDescription");
            }
        }

        /// <summary>
        /// NotEnoughStamina is the last "NotEnough" key and sorts before Notice because, after
        /// "Not", uppercase 'E' has a lower code than lowercase 'i'.
        /// </summary>
        public static string NotEnoughStamina
        {
            get
            {
                return Get("NotEnoughStamina");
            }
        }

        public static string Notice
        {
            get
            {
                return Get("Notice");
            }
        }

        /// <summary>
        /// Notice100Gold follows Notice because Notice is its prefix. Digits in a key are compared
        /// as characters, and no numeric value is read from them.
        /// </summary>
        public static string Notice100Gold
        {
            get
            {
                return Get("Notice100Gold");
            }
        }

        /// <summary>
        /// NotificationHeroPresetEquipFail precedes the wonder keys since 'H' precedes 'W'. Like
        /// the others it returns text only, and nothing here reports whether an equip actually
        /// failed.
        /// </summary>
        public static string NotificationHeroPresetEquipFail
        {
            get
            {
                return Get("NotificationHeroPresetEquipFail");
            }
        }

        /// <summary>
        /// The wonder notifications come as Text and Title pairs for Captured, Contested, Protected
        /// and TitleIssued, eight keys in all. Each member of a pair is read separately, so showing
        /// one notification takes two Get calls.
        /// </summary>
        public static string NotificationWonderCapturedText
        {
            get
            {
                return Get("NotificationWonderCapturedText");
            }
        }

        public static string NotificationWonderCapturedTitle
        {
            get
            {
                return Get("NotificationWonderCapturedTitle");
            }
        }

        /// <summary>
        /// Contested follows Captured because "Ca" and "Co" differ at 'a' versus 'o'. Within each
        /// pair, "Text" precedes "Title" because 'e' has a lower code than 'i'.
        /// </summary>
        public static string NotificationWonderContestedText
        {
            get
            {
                return Get("NotificationWonderContestedText");
            }
        }

        public static string NotificationWonderContestedTitle
        {
            get
            {
                return Get("NotificationWonderContestedTitle");
            }
        }

        public static string NotificationWonderProtectedText
        {
            get
            {
                return Get("NotificationWonderProtectedText");
            }
        }

        public static string NotificationWonderProtectedTitle
        {
            get
            {
                return Get("NotificationWonderProtectedTitle");
            }
        }

        /// <summary>
        /// For the TitleIssued pair the keys run "TitleIssuedText" then "TitleIssuedTitle", decided
        /// by the last word, 'e' before 'i', as in the other three pairs.
        /// </summary>
        public static string NotificationWonderTitleIssuedText
        {
            get
            {
                return Get("NotificationWonderTitleIssuedText");
            }
        }

        public static string NotificationWonderTitleIssuedTitle
        {
            get
            {
                return Get("NotificationWonderTitleIssuedTitle");
            }
        }

        /// <summary>
        /// The getter has no parameter and Get receives only the key, so any count shown with this
        /// text must be combined by the caller.
        /// </summary>
        public static string NumberOfTeleportsAvailable
        {
            get
            {
                return Get("NumberOfTeleportsAvailable");
            }
        }

        /// <summary>
        /// OFF and Off pass keys that differ only in letter case, so each property supplies its own
        /// key. OFF sorts before Occupy and Off after it, because uppercase 'F' has a lower code
        /// than 'c', while lowercase 'f' has a higher one.
        /// </summary>
        public static string OFF
        {
            get
            {
                return Get("OFF");
            }
        }

        public static string Occupy
        {
            get
            {
                return Get("Occupy");
            }
        }

        /// <summary>
        /// Off and On are both short keys. Which one a toggle shows depends only on which property
        /// the caller reads, because neither getter inspects any state.
        /// </summary>
        public static string Off
        {
            get
            {
                return Get("Off");
            }
        }

        public static string Ogre
        {
            get
            {
                return Get("Ogre");
            }
        }

        /// <summary>
        /// Ok sorts after Ogre because 'k' follows 'g', and before On because 'k' precedes 'n'.
        /// </summary>
        public static string Ok
        {
            get
            {
                return Get("Ok");
            }
        }

        public static string On
        {
            get
            {
                return Get("On");
            }
        }

        /// <summary>
        /// The B-step keys are compared as text, so OnboardingBStep10Text1 comes before
        /// OnboardingBStep6Text1. Comparing '1' with '6' decides the order before the rest of the
        /// number is read, and the list jumps 10, 13, 15, 20, 21, 6, 9.
        /// </summary>
        public static string OnboardingBStep10Text1
        {
            get
            {
                return Get("OnboardingBStep10Text1");
            }
        }

        public static string OnboardingBStep13Text1
        {
            get
            {
                return Get("OnboardingBStep13Text1");
            }
        }

        public static string OnboardingBStep15Text1
        {
            get
            {
                return Get("OnboardingBStep15Text1");
            }
        }

        public static string OnboardingBStep20Text1
        {
            get
            {
                return Get("OnboardingBStep20Text1");
            }
        }

        public static string OnboardingBStep21Text1
        {
            get
            {
                return Get("OnboardingBStep21Text1");
            }
        }

        /// <summary>
        /// OnboardingBStep6Text1 and OnboardingBStep9Text1 close the B-step run. No key is built
        /// from a step number at run time, so code that moves through steps must name each property
        /// itself.
        /// </summary>
        public static string OnboardingBStep6Text1
        {
            get
            {
                return Get("OnboardingBStep6Text1");
            }
        }

        public static string OnboardingBStep9Text1
        {
            get
            {
                return Get("OnboardingBStep9Text1");
            }
        }

        /// <summary>
        /// The research step descriptions run 1, 2, 3 without gaps. They sit between the B-step and
        /// plain step keys because 'B' precedes 'R' and 'R' precedes 'S'.
        /// </summary>
        public static string OnboardingResearchStep1Description
        {
            get
            {
                return Get("OnboardingResearchStep1Description");
            }
        }

        public static string OnboardingResearchStep2Description
        {
            get
            {
                return Get("OnboardingResearchStep2Description");
            }
        }

        public static string OnboardingResearchStep3Description
        {
            get
            {
                return Get("OnboardingResearchStep3Description");
            }
        }

        /// <summary>
        /// OnboardingStep10Text1 precedes OnboardingStep1Text1. After "OnboardingStep1", the next
        /// characters are '0' (code 0x30) and 'T' (code 0x54), and the lower code wins.
        /// </summary>
        public static string OnboardingStep10Text1
        {
            get
            {
                return Get("OnboardingStep10Text1");
            }
        }

        public static string OnboardingStep12Text1
        {
            get
            {
                return Get("OnboardingStep12Text1");
            }
        }

        public static string OnboardingStep1Text1
        {
            get
            {
                return Get("OnboardingStep1Text1");
            }
        }

        /// <summary>
        /// OnboardingStep1Text2 is the only Text2 key among the onboarding entries. It resolves
        /// independently of Text1, and reading one does not fetch the other.
        /// </summary>
        public static string OnboardingStep1Text2
        {
            get
            {
                return Get("OnboardingStep1Text2");
            }
        }

        public static string OnboardingStep2Text1
        {
            get
            {
                return Get("OnboardingStep2Text1");
            }
        }

        public static string OnboardingStep6Text1
        {
            get
            {
                return Get("OnboardingStep6Text1");
            }
        }

        public static string OnboardingStep7Text1
        {
            get
            {
                return Get("OnboardingStep7Text1");
            }
        }

        /// <summary>
        /// The two Train step descriptions follow every OnboardingStep key because 'T' follows 'S'
        /// after "Onboarding".
        /// </summary>
        public static string OnboardingTrainStep1Description
        {
            get
            {
                return Get("OnboardingTrainStep1Description");
            }
        }

        public static string OnboardingTrainStep2Description
        {
            get
            {
                return Get("OnboardingTrainStep2Description");
            }
        }

        /// <summary>
        /// OneMinuteSpeedUp and its Tooltip form a prefix pair. The speed-up itself is not applied
        /// here; the getter only returns text.
        /// </summary>
        public static string OneMinuteSpeedUp
        {
            get
            {
                return Get("OneMinuteSpeedUp");
            }
        }

        public static string OneMinuteSpeedUpTooltip
        {
            get
            {
                return Get("OneMinuteSpeedUpTooltip");
            }
        }

        /// <summary>
        /// The rally keys interleave: OneRallyPerPlayerMessage precedes
        /// OneRallyPerPlayerPerAllianceMessage ('M' before 'P'), and OneRallyPerPlayerTitle comes
        /// after both alliance keys ('T' last). As a result, that Title sits apart from its
        /// Message.
        /// </summary>
        public static string OneRallyMarchMessage
        {
            get
            {
                return Get("OneRallyMarchMessage");
            }
        }

        public static string OneRallyMarchTitle
        {
            get
            {
                return Get("OneRallyMarchTitle");
            }
        }

        public static string OneRallyPerPlayerMessage
        {
            get
            {
                return Get("OneRallyPerPlayerMessage");
            }
        }

        public static string OneRallyPerPlayerPerAllianceMessage
        {
            get
            {
                return Get("OneRallyPerPlayerPerAllianceMessage");
            }
        }

        public static string OneRallyPerPlayerPerAllianceTitle
        {
            get
            {
                return Get("OneRallyPerPlayerPerAllianceTitle");
            }
        }

        public static string OneRallyPerPlayerTitle
        {
            get
            {
                return Get("OneRallyPerPlayerTitle");
            }
        }

        /// <summary>
        /// OneReinforceMarch follows all OneRally keys because "OneRa" and "OneRe" differ at 'a'
        /// versus 'e'. Its Message and Title are again two separate reads.
        /// </summary>
        public static string OneReinforceMarchMessage
        {
            get
            {
                return Get("OneReinforceMarchMessage");
            }
        }

        public static string OneReinforceMarchTitle
        {
            get
            {
                return Get("OneReinforceMarchTitle");
            }
        }

        /// <summary>
        /// OneTimeOnlyPromoText ends the "One" keys since 'T' follows 'R'. Nothing here tracks
        /// whether the promotion was already shown.
        /// </summary>
        public static string OneTimeOnlyPromoText
        {
            get
            {
                return Get("OneTimeOnlyPromoText");
            }
        }

        /// <summary>
        /// OpenButton precedes the OpenSans keys because 'B' precedes 'S' after "Open".
        /// </summary>
        public static string OpenButton
        {
            get
            {
                return Get("OpenButton");
            }
        }

        /// <summary>
        /// A C# identifier cannot contain a hyphen, so the property uses an underscore while the
        /// key keeps the hyphen. A text search for the key finds this literal, not the property
        /// name.
        /// </summary>
        public static string OpenSans_Bold
        {
            get
            {
                return Get("OpenSans-Bold");
            }
        }

        public static string OpenSans_Regular
        {
            get
            {
                return Get("OpenSans-Regular");
            }
        }

        public static string OpenSans_Semibold
        {
            get
            {
                return Get("OpenSans-Semibold");
            }
        }

        /// <summary>
        /// OpenedGiftPoints comes after the OpenSans keys because uppercase 'S' has a lower code
        /// than lowercase 'e'.
        /// </summary>
        public static string OpenedGiftPoints
        {
            get
            {
                return Get("OpenedGiftPoints");
            }
        }

        /// <summary>
        /// OriginalTime and OverallHourlyIncome return text only. Any time or income figure shown
        /// with them is supplied by the caller, since Get receives nothing but the key.
        /// </summary>
        public static string OriginalTime
        {
            get
            {
                return Get("OriginalTime");
            }
        }

        public static string OverallHourlyIncome
        {
            get
            {
                return Get("OverallHourlyIncome");
            }
        }

        /// <summary>
        /// OwnItems is a prefix of OwnItemsTab and comes first. OwnedTroops follows both because,
        /// after "Own", uppercase 'I' has a lower code than lowercase 'e'.
        /// </summary>
        public static string OwnItems
        {
            get
            {
                return Get("OwnItems");
            }
        }

        public static string OwnItemsTab
        {
            get
            {
                return Get("OwnItemsTab");
            }
        }

        public static string OwnedTroops
        {
            get
            {
                return Get("OwnedTroops");
            }
        }

        /// <summary>
        /// Owner sorts after OwnedTroops because "Owned" and "Owner" differ at 'd' versus 'r'.
        /// </summary>
        public static string Owner
        {
            get
            {
                return Get("Owner");
            }
        }

        public static string Password
        {
            get
            {
                return Get("Password");
            }
        }

        /// <summary>
        /// PasswordTooShort precedes PasswordsDontMatch because, after "Password", uppercase 'T'
        /// has a lower code than lowercase 's'. No length or match check happens here; the getters
        /// only return messages.
        /// </summary>
        public static string PasswordTooShort
        {
            get
            {
                return Get("PasswordTooShort");
            }
        }

        public static string PasswordsDontMatch
        {
            get
            {
                return Get("PasswordsDontMatch");
            }
        }

        /// <summary>
        /// PeaceShield8Hours and its Description precede the Days keys because the digit '8' has a
        /// lower code than 'D'.
        /// </summary>
        public static string PeaceShield8Hours
        {
            get
            {
                return Get("PeaceShield8Hours");
            }
        }

        public static string PeaceShield8HoursDescription
        {
            get
            {
                return Get("PeaceShield8HoursDescription");
            }
        }

        /// <summary>
        /// PeaceShieldDays1 precedes PeaceShieldDays1Description as its prefix, then the Days3 pair
        /// follows since '1' precedes '3'.
        /// </summary>
        public static string PeaceShieldDays1
        {
            get
            {
                return Get("PeaceShieldDays1");
            }
        }

        public static string PeaceShieldDays1Description
        {
            get
            {
                return Get("PeaceShieldDays1Description");
            }
        }

        public static string PeaceShieldDays3
        {
            get
            {
                return Get("PeaceShieldDays3");
            }
        }

        public static string PeaceShieldDays3Description
        {
            get
            {
                return Get("PeaceShieldDays3Description");
            }
        }

        /// <summary>
        /// The expired-shield push text uses two keys, Subtitle and TickerText. 'S' precedes 'T' in
        /// the key order, and a notification that shows both makes two Get calls.
        /// </summary>
        public static string PeaceShieldExpiredPushNotificationSubtitle
        {
            get
            {
                return Get("PeaceShieldExpiredPushNotificationSubtitle");
            }
        }

        public static string PeaceShieldExpiredPushNotificationTickerText
        {
            get
            {
                return Get("PeaceShieldExpiredPushNotificationTickerText");
            }
        }

        /// <summary>
        /// PeaceShieldInfo follows the push keys because "PeaceShieldE" and "PeaceShieldI" differ
        /// at 'E' versus 'I'. Its Description is a separate term.
        /// </summary>
        public static string PeaceShieldInfo
        {
            get
            {
                return Get("PeaceShieldInfo");
            }
        }

        public static string PeaceShieldInfoDescription
        {
            get
            {
                return Get("PeaceShieldInfoDescription");
            }
        }

        /// <summary>
        /// PlaceRewards and PlatinumPack differ at the fourth letter, 'c' versus 't', which fixes
        /// their order.
        /// </summary>
        public static string PlaceRewards
        {
            get
            {
                return Get("PlaceRewards");
            }
        }

        public static string PlatinumPack
        {
            get
            {
                return Get("PlatinumPack");
            }
        }

        /// <summary>
        /// The key contains a space, which an identifier cannot, so the property name uses an
        /// underscore instead. It precedes PlayerDetails because a space (0x20) has a lower code
        /// than 'D'; sorting by property name would reverse them, since '_' (0x5F) follows 'D'.
        /// </summary>
        public static string Player_Profile
        {
            get
            {
                return Get("Player Profile");
            }
        }

        public static string PlayerDetails
        {
            get
            {
                return Get("PlayerDetails");
            }
        }

        /// <summary>
        /// PlayerEventButton and PlayerParticipationTitle follow PlayerDetails by 'E' and 'P'
        /// coming after 'D'.
        /// </summary>
        public static string PlayerEventButton
        {
            get
            {
                return Get("PlayerEventButton");
            }
        }

        public static string PlayerParticipationTitle
        {
            get
            {
                return Get("PlayerParticipationTitle");
            }
        }

        /// <summary>
        /// The fill-body notice has a Description and a Title, Description first by 'D' before 'T'.
        /// No field is checked here; the getters return only the messages.
        /// </summary>
        public static string PleaseFillBodyAndSubjectDescription
        {
            get
            {
                return Get("PleaseFillBodyAndSubjectDescription");
            }
        }

        public static string PleaseFillBodyAndSubjectTitle
        {
            get
            {
                return Get("PleaseFillBodyAndSubjectTitle");
            }
        }

        /// <summary>
        /// PleaseFillFieldsAcordingly follows the body-and-subject pair because 'F' follows 'B'.
        /// Its key repeats the property's spelling exactly, so the quoted string is what must match
        /// the term.
        /// </summary>
        public static string PleaseFillFieldsAcordingly
        {
            get
            {
                return Get("PleaseFillFieldsAcordingly");
            }
        }

        /// <summary>
        /// PleaseSelectNewRankFirst and PleaseTryAgainLater follow by 'S' and 'T'. Neither carries
        /// any retry or rank state.
        /// </summary>
        public static string PleaseSelectNewRankFirst
        {
            get
            {
                return Get("PleaseSelectNewRankFirst");
            }
        }

        public static string PleaseTryAgainLater
        {
            get
            {
                return Get("PleaseTryAgainLater");
            }
        }

        /// <summary>
        /// Points, Polish, Portuguese and Power are ordered by their second and third letters ('i',
        /// 'l', 'r', 'w' after "Po"). This puts the two language names next to unrelated terms.
        /// </summary>
        public static string Points
        {
            get
            {
                return Get("Points");
            }
        }

        public static string Polish
        {
            get
            {
                return Get("Polish");
            }
        }

        public static string Portuguese
        {
            get
            {
                return Get("Portuguese");
            }
        }

        public static string Power
        {
            get
            {
                return Get("Power");
            }
        }

        /// <summary>
        /// PresetsButton comes before the privacy keys because "Pre" and "Pri" differ at 'e' versus
        /// 'i'.
        /// </summary>
        public static string PresetsButton
        {
            get
            {
                return Get("PresetsButton");
            }
        }

        /// <summary>
        /// Privacy_Policy and PrivacyPolicy are two properties with two keys, one with a space and
        /// one without. They may return different text, so switching a caller from one to the other
        /// changes which term it reads. The spaced key sorts first because a space precedes 'P'.
        /// </summary>
        public static string Privacy_Policy
        {
            get
            {
                return Get("Privacy Policy");
            }
        }

        public static string PrivacyPolicy
        {
            get
            {
                return Get("PrivacyPolicy");
            }
        }

        /// <summary>
        /// PrivateMessaging follows both privacy keys because "Privac" and "Privat" differ at 'c'
        /// versus 't'.
        /// </summary>
        public static string PrivateMessaging
        {
            get
            {
                return Get("PrivateMessaging");
            }
        }

        /// <summary>
        /// Prize levels 1, 2 and 3 each have their own property, and there is no method taking a
        /// level number. A caller turning a level value into text must choose among these three
        /// properties itself.
        /// </summary>
        public static string PrizeLevel1
        {
            get
            {
                return Get("PrizeLevel1");
            }
        }

        public static string PrizeLevel2
        {
            get
            {
                return Get("PrizeLevel2");
            }
        }

        public static string PrizeLevel3
        {
            get
            {
                return Get("PrizeLevel3");
            }
        }

        /// <summary>
        /// PrizeTop100ReceivedReport precedes PrizeTop10ReceivedReport because, after "PrizeTop10",
        /// the digit '0' has a lower code than 'R'. Both follow PrizeReceivedReport since 'R'
        /// precedes 'T'.
        /// </summary>
        public static string PrizeReceivedReport
        {
            get
            {
                return Get("PrizeReceivedReport");
            }
        }

        public static string PrizeTop100ReceivedReport
        {
            get
            {
                return Get("PrizeTop100ReceivedReport");
            }
        }

        public static string PrizeTop10ReceivedReport
        {
            get
            {
                return Get("PrizeTop10ReceivedReport");
            }
        }

        /// <summary>
        /// Prizes is a prefix of PrizesTooltip and comes first. Both follow the report keys because
        /// 'R' and 'T' precede 's'.
        /// </summary>
        public static string Prizes
        {
            get
            {
                return Get("Prizes");
            }
        }

        public static string PrizesTooltip
        {
            get
            {
                return Get("PrizesTooltip");
            }
        }

        /// <summary>
        /// The key repeats the property's spelling letter for letter. Changing either the name or
        /// the literal on its own does not keep them aligned, and only the literal decides the
        /// lookup.
        /// </summary>
        public static string ProductionCategoryRecommenedQuest
        {
            get
            {
                return Get("ProductionCategoryRecommenedQuest");
            }
        }

        /// <summary>
        /// Profile precedes ProfileMenu as its prefix. The two are distinct terms read by separate
        /// calls.
        /// </summary>
        public static string Profile
        {
            get
            {
                return Get("Profile");
            }
        }

        public static string ProfileMenu
        {
            get
            {
                return Get("ProfileMenu");
            }
        }

        /// <summary>
        /// PromoExpiresIn takes no argument. Any remaining time shown with it is added by the
        /// caller, because the getter supplies only the key to Get.
        /// </summary>
        public static string PromoExpiresIn
        {
            get
            {
                return Get("PromoExpiresIn");
            }
        }

        /// <summary>
        /// PromoteMembers precedes PromoteOrDemote because 'M' precedes 'O'. Neither getter
        /// performs a rank change.
        /// </summary>
        public static string PromoteMembers
        {
            get
            {
                return Get("PromoteMembers");
            }
        }

        public static string PromoteOrDemote
        {
            get
            {
                return Get("PromoteOrDemote");
            }
        }

        public static string Purchase
        {
            get
            {
                return Get("Purchase");
            }
        }

        /// <summary>
        /// Three completed keys and five not-completed keys let the caller pick text for each
        /// purchase outcome. The getters hold no purchase state, so the choice of outcome is made
        /// entirely where they are read.
        /// </summary>
        public static string PurchaseCompletedMessage
        {
            get
            {
                return Get("PurchaseCompletedMessage");
            }
        }

        public static string PurchaseCompletedSubTitle
        {
            get
            {
                return Get("PurchaseCompletedSubTitle");
            }
        }

        public static string PurchaseCompletedTitle
        {
            get
            {
                return Get("PurchaseCompletedTitle");
            }
        }

        /// <summary>
        /// PurchaseNotCompletedAppStoreFault precedes the Message keys because 'A' precedes 'M'.
        /// The message it returns is independent of the other not-completed texts.
        /// </summary>
        public static string PurchaseNotCompletedAppStoreFault
        {
            get
            {
                return Get("PurchaseNotCompletedAppStoreFault");
            }
        }

        public static string PurchaseNotCompletedMessage
        {
            get
            {
                return Get("PurchaseNotCompletedMessage");
            }
        }

        /// <summary>
        /// PurchaseNotCompletedMessageRestartApp follows PurchaseNotCompletedMessage as a prefix
        /// extension. Showing both texts needs two reads.
        /// </summary>
        public static string PurchaseNotCompletedMessageRestartApp
        {
            get
            {
                return Get("PurchaseNotCompletedMessageRestartApp");
            }
        }

        public static string PurchaseNotCompletedSubTitle
        {
            get
            {
                return Get("PurchaseNotCompletedSubTitle");
            }
        }

        public static string PurchaseNotCompletedTitle
        {
            get
            {
                return Get("PurchaseNotCompletedTitle");
            }
        }

        /// <summary>
        /// Push category titles 1 to 3 are consecutive. Each is a separate constant key, with no
        /// index parameter to select among them.
        /// </summary>
        public static string PushCategoryTitle1
        {
            get
            {
                return Get("PushCategoryTitle1");
            }
        }

        public static string PushCategoryTitle2
        {
            get
            {
                return Get("PushCategoryTitle2");
            }
        }

        public static string PushCategoryTitle3
        {
            get
            {
                return Get("PushCategoryTitle3");
            }
        }

        /// <summary>
        /// PushNotificationA and B precede C1 through C7 by letter. The C keys run 1 to 7 without
        /// gaps, and single digits sort in numeric order.
        /// </summary>
        public static string PushNotificationA
        {
            get
            {
                return Get("PushNotificationA");
            }
        }

        public static string PushNotificationB
        {
            get
            {
                return Get("PushNotificationB");
            }
        }

        public static string PushNotificationC1
        {
            get
            {
                return Get("PushNotificationC1");
            }
        }

        public static string PushNotificationC2
        {
            get
            {
                return Get("PushNotificationC2");
            }
        }

        public static string PushNotificationC3
        {
            get
            {
                return Get("PushNotificationC3");
            }
        }

        public static string PushNotificationC4
        {
            get
            {
                return Get("PushNotificationC4");
            }
        }

        public static string PushNotificationC5
        {
            get
            {
                return Get("PushNotificationC5");
            }
        }

        public static string PushNotificationC6
        {
            get
            {
                return Get("PushNotificationC6");
            }
        }

        public static string PushNotificationC7
        {
            get
            {
                return Get("PushNotificationC7");
            }
        }

        /// <summary>
        /// PushNotificationSecretGift precedes PushNotifications because, after "PushNotification",
        /// uppercase 'S' has a lower code than lowercase 's'.
        /// </summary>
        public static string PushNotificationSecretGift
        {
            get
            {
                return Get("PushNotificationSecretGift");
            }
        }

        public static string PushNotifications
        {
            get
            {
                return Get("PushNotifications");
            }
        }

        public static string PushSettingsTitle
        {
            get
            {
                return Get("PushSettingsTitle");
            }
        }

        /// <summary>
        /// PushTitle keys are compared as text: PushTitle10 precedes PushTitle2 because '1'
        /// precedes '2'. The list runs 1, 10, 14, 15, 17, 18, 19, 2, 20, 4 through 9, and no title
        /// is fetched by number.
        /// </summary>
        public static string PushTitle1
        {
            get
            {
                return Get("PushTitle1");
            }
        }

        public static string PushTitle10
        {
            get
            {
                return Get("PushTitle10");
            }
        }

        public static string PushTitle14
        {
            get
            {
                return Get("PushTitle14");
            }
        }

        public static string PushTitle15
        {
            get
            {
                return Get("PushTitle15");
            }
        }

        public static string PushTitle17
        {
            get
            {
                return Get("PushTitle17");
            }
        }

        public static string PushTitle18
        {
            get
            {
                return Get("PushTitle18");
            }
        }

        public static string PushTitle19
        {
            get
            {
                return Get("PushTitle19");
            }
        }

        /// <summary>
        /// PushTitle2 sorts after PushTitle19 and before PushTitle20, since a shorter key comes
        /// before a longer key that starts with it.
        /// </summary>
        public static string PushTitle2
        {
            get
            {
                return Get("PushTitle2");
            }
        }

        public static string PushTitle20
        {
            get
            {
                return Get("PushTitle20");
            }
        }

        public static string PushTitle4
        {
            get
            {
                return Get("PushTitle4");
            }
        }

        public static string PushTitle5
        {
            get
            {
                return Get("PushTitle5");
            }
        }

        public static string PushTitle6
        {
            get
            {
                return Get("PushTitle6");
            }
        }

        public static string PushTitle7
        {
            get
            {
                return Get("PushTitle7");
            }
        }

        public static string PushTitle8
        {
            get
            {
                return Get("PushTitle8");
            }
        }

        public static string PushTitle9
        {
            get
            {
                return Get("PushTitle9");
            }
        }

        /// <summary>
        /// The quarry keys run LongDescription, Name, ShortDescription, Tip by their first
        /// differing letters 'L', 'N', 'S', 'T'. These are four independent terms.
        /// </summary>
        public static string QuarryBuildingLongDescription
        {
            get
            {
                return Get("QuarryBuildingLongDescription");
            }
        }

        public static string QuarryBuildingName
        {
            get
            {
                return Get("QuarryBuildingName");
            }
        }

        public static string QuarryBuildingShortDescription
        {
            get
            {
                return Get("QuarryBuildingShortDescription");
            }
        }

        public static string QuarryBuildingTip
        {
            get
            {
                return Get("QuarryBuildingTip");
            }
        }

        /// <summary>
        /// Quest is a prefix of QuestDetails and of every QuestLongDescription key, so it sorts
        /// ahead of all of them.
        /// </summary>
        public static string Quest
        {
            get
            {
                return Get("Quest");
            }
        }

        public static string QuestDetails
        {
            get
            {
                return Get("QuestDetails");
            }
        }

        /// <summary>
        /// QuestLongDescription keys are ordered as text with gaps. After 1 come 101 to 104, then
        /// 106 to 108, then 11, then 110. No key is built from a quest number, so the caller must
        /// map numbers to properties.
        /// </summary>
        public static string QuestLongDescription1
        {
            get
            {
                return Get("QuestLongDescription1");
            }
        }

        public static string QuestLongDescription101
        {
            get
            {
                return Get("QuestLongDescription101");
            }
        }

        public static string QuestLongDescription102
        {
            get
            {
                return Get("QuestLongDescription102");
            }
        }

        public static string QuestLongDescription103
        {
            get
            {
                return Get("QuestLongDescription103");
            }
        }

        public static string QuestLongDescription104
        {
            get
            {
                return Get("QuestLongDescription104");
            }
        }

        public static string QuestLongDescription106
        {
            get
            {
                return Get("QuestLongDescription106");
            }
        }

        public static string QuestLongDescription107
        {
            get
            {
                return Get("QuestLongDescription107");
            }
        }

        public static string QuestLongDescription108
        {
            get
            {
                return Get("QuestLongDescription108");
            }
        }

        /// <summary>
        /// QuestLongDescription11 follows 108 because, after "QuestLongDescription1", the character
        /// '0' in 108 has a lower code than '1'. It precedes 110 because it is that key's prefix.
        /// </summary>
        public static string QuestLongDescription11
        {
            get
            {
                return Get("QuestLongDescription11");
            }
        }

        public static string QuestLongDescription110
        {
            get
            {
                return Get("QuestLongDescription110");
            }
        }

        public static string QuestLongDescription111
        {
            get
            {
                return Get("QuestLongDescription111");
            }
        }

        public static string QuestLongDescription112
        {
            get
            {
                return Get("QuestLongDescription112");
            }
        }

        public static string QuestLongDescription113
        {
            get
            {
                return Get("QuestLongDescription113");
            }
        }

        public static string QuestLongDescription114
        {
            get
            {
                return Get("QuestLongDescription114");
            }
        }

        public static string QuestLongDescription116
        {
            get
            {
                return Get("QuestLongDescription116");
            }
        }

        public static string QuestLongDescription117
        {
            get
            {
                return Get("QuestLongDescription117");
            }
        }

        public static string QuestLongDescription118
        {
            get
            {
                return Get("QuestLongDescription118");
            }
        }

        public static string QuestLongDescription119
        {
            get
            {
                return Get("QuestLongDescription119");
            }
        }

        /// <summary>
        /// QuestLongDescription12 follows 119: at the second digit, '1' has a lower code than '2'.
        /// The same rule then places 120 through 129 right after it.
        /// </summary>
        public static string QuestLongDescription12
        {
            get
            {
                return Get("QuestLongDescription12");
            }
        }

        public static string QuestLongDescription120
        {
            get
            {
                return Get("QuestLongDescription120");
            }
        }

        public static string QuestLongDescription122
        {
            get
            {
                return Get("QuestLongDescription122");
            }
        }

        public static string QuestLongDescription123
        {
            get
            {
                return Get("QuestLongDescription123");
            }
        }

        public static string QuestLongDescription124
        {
            get
            {
                return Get("QuestLongDescription124");
            }
        }

        public static string QuestLongDescription125
        {
            get
            {
                return Get("QuestLongDescription125");
            }
        }

        public static string QuestLongDescription126
        {
            get
            {
                return Get("QuestLongDescription126");
            }
        }

        public static string QuestLongDescription127
        {
            get
            {
                return Get("QuestLongDescription127");
            }
        }

        public static string QuestLongDescription128
        {
            get
            {
                return Get("QuestLongDescription128");
            }
        }

        public static string QuestLongDescription129
        {
            get
            {
                return Get("QuestLongDescription129");
            }
        }

        /// <summary>
        /// QuestLongDescription13 follows 129 and precedes 131 by the same prefix and digit rules.
        /// The list goes from 13 to 131 with no 130 in between.
        /// </summary>
        public static string QuestLongDescription13
        {
            get
            {
                return Get("QuestLongDescription13");
            }
        }

        public static string QuestLongDescription131
        {
            get
            {
                return Get("QuestLongDescription131");
            }
        }

        public static string QuestLongDescription132
        {
            get
            {
                return Get("QuestLongDescription132");
            }
        }

        public static string QuestLongDescription133
        {
            get
            {
                return Get("QuestLongDescription133");
            }
        }

        public static string QuestLongDescription135
        {
            get
            {
                return Get("QuestLongDescription135");
            }
        }

        public static string QuestLongDescription137
        {
            get
            {
                return Get("QuestLongDescription137");
            }
        }

        public static string QuestLongDescription138
        {
            get
            {
                return Get("QuestLongDescription138");
            }
        }

        public static string QuestLongDescription139
        {
            get
            {
                return Get("QuestLongDescription139");
            }
        }

        public static string QuestLongDescription14
        {
            get
            {
                return Get("QuestLongDescription14");
            }
        }

        public static string QuestLongDescription140
        {
            get
            {
                return Get("QuestLongDescription140");
            }
        }

        public static string QuestLongDescription141
        {
            get
            {
                return Get("QuestLongDescription141");
            }
        }

        public static string QuestLongDescription144
        {
            get
            {
                return Get("QuestLongDescription144");
            }
        }

        public static string QuestLongDescription145
        {
            get
            {
                return Get("QuestLongDescription145");
            }
        }

        public static string QuestLongDescription146
        {
            get
            {
                return Get("QuestLongDescription146");
            }
        }

        public static string QuestLongDescription147
        {
            get
            {
                return Get("QuestLongDescription147");
            }
        }

        public static string QuestLongDescription149
        {
            get
            {
                return Get("QuestLongDescription149");
            }
        }

        /// <summary>
        /// QuestLongDescription15 follows 149 and precedes 150. The same digit-by-digit comparison
        /// repeats for every tens group.
        /// </summary>
        public static string QuestLongDescription15
        {
            get
            {
                return Get("QuestLongDescription15");
            }
        }

        public static string QuestLongDescription150
        {
            get
            {
                return Get("QuestLongDescription150");
            }
        }

        public static string QuestLongDescription151
        {
            get
            {
                return Get("QuestLongDescription151");
            }
        }

        public static string QuestLongDescription152
        {
            get
            {
                return Get("QuestLongDescription152");
            }
        }

        public static string QuestLongDescription153
        {
            get
            {
                return Get("QuestLongDescription153");
            }
        }

        public static string QuestLongDescription154
        {
            get
            {
                return Get("QuestLongDescription154");
            }
        }

        public static string QuestLongDescription156
        {
            get
            {
                return Get("QuestLongDescription156");
            }
        }

        public static string QuestLongDescription157
        {
            get
            {
                return Get("QuestLongDescription157");
            }
        }

        public static string QuestLongDescription158
        {
            get
            {
                return Get("QuestLongDescription158");
            }
        }

        public static string QuestLongDescription159
        {
            get
            {
                return Get("QuestLongDescription159");
            }
        }

        public static string QuestLongDescription16
        {
            get
            {
                return Get("QuestLongDescription16");
            }
        }

        public static string QuestLongDescription160
        {
            get
            {
                return Get("QuestLongDescription160");
            }
        }

        public static string QuestLongDescription161
        {
            get
            {
                return Get("QuestLongDescription161");
            }
        }

        public static string QuestLongDescription164
        {
            get
            {
                return Get("QuestLongDescription164");
            }
        }

        public static string QuestLongDescription166
        {
            get
            {
                return Get("QuestLongDescription166");
            }
        }

        public static string QuestLongDescription167
        {
            get
            {
                return Get("QuestLongDescription167");
            }
        }

        public static string QuestLongDescription169
        {
            get
            {
                return Get("QuestLongDescription169");
            }
        }

        /// <summary>
        /// QuestLongDescription17 sits between 169 and 170. In this run, 168 is not among the
        /// listed keys, so 167 is followed directly by 169.
        /// </summary>
        public static string QuestLongDescription17
        {
            get
            {
                return Get("QuestLongDescription17");
            }
        }

        public static string QuestLongDescription170
        {
            get
            {
                return Get("QuestLongDescription170");
            }
        }

        public static string QuestLongDescription171
        {
            get
            {
                return Get("QuestLongDescription171");
            }
        }

        public static string QuestLongDescription172
        {
            get
            {
                return Get("QuestLongDescription172");
            }
        }

        public static string QuestLongDescription173
        {
            get
            {
                return Get("QuestLongDescription173");
            }
        }

        public static string QuestLongDescription174
        {
            get
            {
                return Get("QuestLongDescription174");
            }
        }

        public static string QuestLongDescription175
        {
            get
            {
                return Get("QuestLongDescription175");
            }
        }

        public static string QuestLongDescription176
        {
            get
            {
                return Get("QuestLongDescription176");
            }
        }

        public static string QuestLongDescription177
        {
            get
            {
                return Get("QuestLongDescription177");
            }
        }

        public static string QuestLongDescription178
        {
            get
            {
                return Get("QuestLongDescription178");
            }
        }

        public static string QuestLongDescription179
        {
            get
            {
                return Get("QuestLongDescription179");
            }
        }

        public static string QuestLongDescription18
        {
            get
            {
                return Get("QuestLongDescription18");
            }
        }

        public static string QuestLongDescription180
        {
            get
            {
                return Get("QuestLongDescription180");
            }
        }

        public static string QuestLongDescription181
        {
            get
            {
                return Get("QuestLongDescription181");
            }
        }

        public static string QuestLongDescription182
        {
            get
            {
                return Get("QuestLongDescription182");
            }
        }

        public static string QuestLongDescription183
        {
            get
            {
                return Get("QuestLongDescription183");
            }
        }

        public static string QuestLongDescription185
        {
            get
            {
                return Get("QuestLongDescription185");
            }
        }

        public static string QuestLongDescription186
        {
            get
            {
                return Get("QuestLongDescription186");
            }
        }

        public static string QuestLongDescription188
        {
            get
            {
                return Get("QuestLongDescription188");
            }
        }

        public static string QuestLongDescription189
        {
            get
            {
                return Get("QuestLongDescription189");
            }
        }

        /// <summary>
        /// QuestLongDescription19 comes after 189 and before 190. This closes the run of keys whose
        /// second digit is '8'.
        /// </summary>
        public static string QuestLongDescription19
        {
            get
            {
                return Get("QuestLongDescription19");
            }
        }

        public static string QuestLongDescription190
        {
            get
            {
                return Get("QuestLongDescription190");
            }
        }

        public static string QuestLongDescription191
        {
            get
            {
                return Get("QuestLongDescription191");
            }
        }

        public static string QuestLongDescription192
        {
            get
            {
                return Get("QuestLongDescription192");
            }
        }

        public static string QuestLongDescription193
        {
            get
            {
                return Get("QuestLongDescription193");
            }
        }

        public static string QuestLongDescription194
        {
            get
            {
                return Get("QuestLongDescription194");
            }
        }

        public static string QuestLongDescription197
        {
            get
            {
                return Get("QuestLongDescription197");
            }
        }

        public static string QuestLongDescription198
        {
            get
            {
                return Get("QuestLongDescription198");
            }
        }

        public static string QuestLongDescription199
        {
            get
            {
                return Get("QuestLongDescription199");
            }
        }

        /// <summary>
        /// QuestLongDescription2 follows 199 because, at the first digit, '1' precedes '2'. It also
        /// precedes 20 as that key's prefix.
        /// </summary>
        public static string QuestLongDescription2
        {
            get
            {
                return Get("QuestLongDescription2");
            }
        }

        public static string QuestLongDescription20
        {
            get
            {
                return Get("QuestLongDescription20");
            }
        }

        /// <summary>
        /// QuestLongDescription200 follows 20 as its prefix extension. The 200s then continue
        /// through 204, skip 205, and resume at 206.
        /// </summary>
        public static string QuestLongDescription200
        {
            get
            {
                return Get("QuestLongDescription200");
            }
        }

        public static string QuestLongDescription201
        {
            get
            {
                return Get("QuestLongDescription201");
            }
        }

        public static string QuestLongDescription202
        {
            get
            {
                return Get("QuestLongDescription202");
            }
        }

        public static string QuestLongDescription203
        {
            get
            {
                return Get("QuestLongDescription203");
            }
        }

        public static string QuestLongDescription204
        {
            get
            {
                return Get("QuestLongDescription204");
            }
        }

        public static string QuestLongDescription206
        {
            get
            {
                return Get("QuestLongDescription206");
            }
        }

        public static string QuestLongDescription207
        {
            get
            {
                return Get("QuestLongDescription207");
            }
        }

        public static string QuestLongDescription209
        {
            get
            {
                return Get("QuestLongDescription209");
            }
        }

        /// <summary>
        /// QuestLongDescription21 follows 209, then 210 to 215 come next because 21 is a prefix of
        /// each of them.
        /// </summary>
        public static string QuestLongDescription21
        {
            get
            {
                return Get("QuestLongDescription21");
            }
        }

        public static string QuestLongDescription210
        {
            get
            {
                return Get("QuestLongDescription210");
            }
        }

        public static string QuestLongDescription211
        {
            get
            {
                return Get("QuestLongDescription211");
            }
        }

        public static string QuestLongDescription212
        {
            get
            {
                return Get("QuestLongDescription212");
            }
        }

        public static string QuestLongDescription213
        {
            get
            {
                return Get("QuestLongDescription213");
            }
        }

        public static string QuestLongDescription214
        {
            get
            {
                return Get("QuestLongDescription214");
            }
        }

        public static string QuestLongDescription215
        {
            get
            {
                return Get("QuestLongDescription215");
            }
        }

        /// <summary>
        /// QuestLongDescription22 follows 215, then 221 follows 22 as its prefix. The numbers 216
        /// through 220 are not among the listed keys.
        /// </summary>
        public static string QuestLongDescription22
        {
            get
            {
                return Get("QuestLongDescription22");
            }
        }

        public static string QuestLongDescription221
        {
            get
            {
                return Get("QuestLongDescription221");
            }
        }

        /// <summary>
        /// QuestLongDescription222 is the last accessor in this list. Like every other one, it
        /// makes a fresh Get call on each read and returns that result unchanged.
        /// </summary>
        public static string QuestLongDescription222
        {
            get
            {
                return Get("QuestLongDescription222");
            }
        }
    }
}
