/*
 * Gives code typed, read-only access to localized text: each of the 310 static properties here
 * passes one fixed key string to the class's static Get method and returns whatever Get returns,
 * unchanged. This code holds no field, cache or other state, so every read calls Get again and
 * nothing here needs to be called in any order. The key matches the property name except where the
 * key contains spaces; there the property name puts an underscore in place of each space, because
 * C# identifiers can't hold spaces. Members are sorted by ordinal character comparison rather than
 * dictionary order, so uppercase letters come before lowercase and digits sort as characters, not
 * as numbers.
 */
namespace I2.Loc {
    public static partial class ScriptLocalization {
        /// <summary>
        /// Every member below follows this pattern: a get-only property with no backing field, so
        /// the text is fetched through Get on each access rather than once. A static readonly field
        /// set from Get would keep whatever text it received on first use.
        /// </summary>
        public static string StorehouseBuildingTip {
            get {
                // The literal is the lookup key and must match the stored term character for
                // character. Renaming the property leaves lookups unchanged, but editing this
                // string changes which term Get is asked for.
                return Get("StorehouseBuildingTip");
            }
        }

        /// <summary>
        /// Nothing in these properties formats, trims or validates the returned text, so any values
        /// a caller inserts into it are added after this read.
        /// </summary>
        public static string StorehouseResourcesProtected {
            get {
                return Get("StorehouseResourcesProtected");
            }
        }

        public static string SubjectName {
            get {
                return Get("SubjectName");
            }
        }

        public static string Submit {
            get {
                return Get("Submit");
            }
        }

        /// <summary>
        /// The info and title texts are separate keys, so a dialog that shows both makes two
        /// independent Get calls, and neither read depends on the other having happened first.
        /// </summary>
        public static string SubscriptionModalInfo {
            get {
                return Get("SubscriptionModalInfo");
            }
        }

        public static string SubscriptionModalTitle {
            get {
                return Get("SubscriptionModalTitle");
            }
        }

        /// <summary>
        /// The subscription-pack texts share a prefix but are unrelated keys to Get. A caller needs
        /// the exact property for each piece of text, because nothing here builds keys from parts.
        /// </summary>
        public static string SubscriptionPackCollectPopupInfo {
            get {
                return Get("SubscriptionPackCollectPopupInfo");
            }
        }

        public static string SubscriptionPackCollectedNotification {
            get {
                return Get("SubscriptionPackCollectedNotification");
            }
        }

        /// <summary>
        /// Only the label text comes from here. No count is tracked or formatted in this code, so
        /// any number shown with this text is supplied by the caller.
        /// </summary>
        public static string SubscriptionPackCounter {
            get {
                return Get("SubscriptionPackCounter");
            }
        }

        public static string SubscriptionPackInfo {
            get {
                return Get("SubscriptionPackInfo");
            }
        }

        /// <summary>
        /// The trailing digit is part of the key itself. Building "SubscriptionPackTitle" + 1 at a
        /// call site produces the same string, "SubscriptionPackTitle1", that this property passes,
        /// so either route reaches the same term.
        /// </summary>
        public static string SubscriptionPackTitle1 {
            get {
                return Get("SubscriptionPackTitle1");
            }
        }

        /// <summary>
        /// Paired with the Title1 property as an independent key. Adding a third title means adding
        /// a property whose literal ends in 3, since no indexer or helper here accepts a number.
        /// </summary>
        public static string SubscriptionPackTitle2 {
            get {
                return Get("SubscriptionPackTitle2");
            }
        }

        /// <summary>
        /// The key is passed exactly as written, letters and all. If the term is renamed in the
        /// localization data, this literal has to change with it, or Get is asked for a key that no
        /// longer matches.
        /// </summary>
        public static string SuccesfulConnectedFacebook {
            get {
                return Get("SuccesfulConnectedFacebook");
            }
        }

        /// <summary>
        /// Built the same way as the neighbouring connection message, with its own key. The two
        /// texts are looked up separately, and one property never falls back to the other.
        /// </summary>
        public static string SuccesfulConnectedGooglePlay {
            get {
                return Get("SuccesfulConnectedGooglePlay");
            }
        }

        /// <summary>
        /// Single-word keys like this one are still full lookups through Get, not constants.
        /// Comparing the result against a hard-coded English word would only hold for whichever
        /// language Get currently returns.
        /// </summary>
        public static string Survived {
            get {
                return Get("Survived");
            }
        }

        /// <summary>
        /// Language names go through the same Get lookup as any other term. The text shown for a
        /// language is therefore whatever Get returns for this key, not a fixed literal in code.
        /// </summary>
        public static string Swedish {
            get {
                return Get("Swedish");
            }
        }

        /// <summary>
        /// Sorted by ordinal comparison: after "Swedish" comes "TakeLordIntoBattle" because 'T'
        /// (0x54) is greater than 'S' (0x53) at the first character.
        /// </summary>
        public static string TakeLordIntoBattle {
            get {
                return Get("TakeLordIntoBattle");
            }
        }

        public static string Target {
            get {
                return Get("Target");
            }
        }

        /// <summary>
        /// TaxRate and TaxReduction are separate keys that sit next to each other only because of
        /// sort order. Reading one has no effect on the other.
        /// </summary>
        public static string TaxRate {
            get {
                return Get("TaxRate");
            }
        }

        public static string TaxReduction {
            get {
                return Get("TaxReduction");
            }
        }

        /// <summary>
        /// The teleport texts from here through the post-battle popup are independent keys. Each
        /// popup needs both its Text and Title property read separately.
        /// </summary>
        public static string Teleport {
            get {
                return Get("Teleport");
            }
        }

        public static string TeleportInfo {
            get {
                return Get("TeleportInfo");
            }
        }

        public static string TeleportInfoDescription {
            get {
                return Get("TeleportInfoDescription");
            }
        }

        /// <summary>
        /// The popup's body text and title are fetched by two different properties. Changing only
        /// one key changes only that half of the popup.
        /// </summary>
        public static string TeleportWithShieldPopupText {
            get {
                return Get("TeleportWithShieldPopupText");
            }
        }

        public static string TeleportWithShieldPopupTitle {
            get {
                return Get("TeleportWithShieldPopupTitle");
            }
        }

        public static string TeleportedAfterBattlePopupText {
            get {
                return Get("TeleportedAfterBattlePopupText");
            }
        }

        public static string TeleportedAfterBattlePopupTitle {
            get {
                return Get("TeleportedAfterBattlePopupTitle");
            }
        }

        /// <summary>
        /// The key contains spaces, so the property name uses underscores instead. The key "Terms
        /// of Service" is a different string from "TermsOfService", which the next property reads.
        /// </summary>
        public static string Terms_of_Service {
            get {
                // Keep the spaces in this literal. Replacing them with underscores to match the
                // property name would pass Get a different key.
                return Get("Terms of Service");
            }
        }

        /// <summary>
        /// Reads the space-free key, so this property and Terms_of_Service can return different
        /// text. Switching a caller from one to the other changes which term it shows.
        /// </summary>
        public static string TermsOfService {
            get {
                return Get("TermsOfService");
            }
        }

        /// <summary>
        /// Short generic keys such as this one are still ordinary lookups. The returned string is
        /// localized text, so it can't serve as an identifier.
        /// </summary>
        public static string Text {
            get {
                return Get("Text");
            }
        }

        /// <summary>
        /// These validation messages only supply text. No character, length or alphanumeric check
        /// happens in this code.
        /// </summary>
        public static string TextNotAlphaNumeric {
            get {
                return Get("TextNotAlphaNumeric");
            }
        }

        public static string TextSound {
            get {
                return Get("TextSound");
            }
        }

        /// <summary>
        /// TextTooLong and TextTooShort are distinct keys. Nothing here carries the length limits,
        /// so the text is all these two properties provide.
        /// </summary>
        public static string TextTooLong {
            get {
                return Get("TextTooLong");
            }
        }

        public static string TextTooShort {
            get {
                return Get("TextTooShort");
            }
        }

        /// <summary>
        /// Another language name read through Get, handled exactly like the other language-name
        /// keys.
        /// </summary>
        public static string Thai {
            get {
                return Get("Thai");
            }
        }

        /// <summary>
        /// The The-prefixed keys run in ordinal order of the rest of the name. For example, a key
        /// such as TheKnight would go between TheKing and TheMadman, because 'i' (0x69) is less
        /// than 'n' (0x6E) at the fifth character.
        /// </summary>
        public static string TheArchitect {
            get {
                return Get("TheArchitect");
            }
        }

        public static string TheBeggar {
            get {
                return Get("TheBeggar");
            }
        }

        public static string TheBuffoon {
            get {
                return Get("TheBuffoon");
            }
        }

        public static string TheConvict {
            get {
                return Get("TheConvict");
            }
        }

        public static string TheDonkeyHerder {
            get {
                return Get("TheDonkeyHerder");
            }
        }

        public static string TheFool {
            get {
                return Get("TheFool");
            }
        }

        public static string TheGladiator {
            get {
                return Get("TheGladiator");
            }
        }

        public static string TheHand {
            get {
                return Get("TheHand");
            }
        }

        /// <summary>
        /// TheKing and TheQueen are separate keys with no shared logic. Each is looked up on its
        /// own.
        /// </summary>
        public static string TheKing {
            get {
                return Get("TheKing");
            }
        }

        public static string TheMadman {
            get {
                return Get("TheMadman");
            }
        }

        public static string TheMarksman {
            get {
                return Get("TheMarksman");
            }
        }

        /// <summary>
        /// The literal is used verbatim, so the spelling here must match the stored term exactly
        /// for Get to receive the intended key.
        /// </summary>
        public static string ThePalladin {
            get {
                return Get("ThePalladin");
            }
        }

        public static string ThePhilosopher {
            get {
                return Get("ThePhilosopher");
            }
        }

        public static string TheQueen {
            get {
                return Get("TheQueen");
            }
        }

        public static string TheSquire {
            get {
                return Get("TheSquire");
            }
        }

        public static string TheStableBoy {
            get {
                return Get("TheStableBoy");
            }
        }

        public static string TheWhippingBoy {
            get {
                return Get("TheWhippingBoy");
            }
        }

        /// <summary>
        /// ThisRank sorts after TheWhippingBoy because 'i' (0x69) is greater than 'e' (0x65) at the
        /// third character.
        /// </summary>
        public static string ThisRank {
            get {
                return Get("ThisRank");
            }
        }

        /// <summary>
        /// Each tile push notification is split into a Subtitle key and a TickerText key that are
        /// read independently. Building one notification therefore takes two Get calls, and the two
        /// texts are separate terms.
        /// </summary>
        public static string TileCollisionPushNotificationSubtitle {
            get {
                return Get("TileCollisionPushNotificationSubtitle");
            }
        }

        public static string TileCollisionPushNotificationTickerText {
            get {
                return Get("TileCollisionPushNotificationTickerText");
            }
        }

        /// <summary>
        /// The scout report's message and title are separate keys. A report view reads both, and
        /// neither property depends on the other.
        /// </summary>
        public static string TileHaveBeenScoutedReportMessage {
            get {
                return Get("TileHaveBeenScoutedReportMessage");
            }
        }

        public static string TileHaveBeenScoutedReportTitle {
            get {
                return Get("TileHaveBeenScoutedReportTitle");
            }
        }

        /// <summary>
        /// Follows the same Subtitle and TickerText split as the collision notification, under its
        /// own prefix.
        /// </summary>
        public static string TileIncomingAttackPushNotificationSubtitle {
            get {
                return Get("TileIncomingAttackPushNotificationSubtitle");
            }
        }

        public static string TileIncomingAttackPushNotificationTickerText {
            get {
                return Get("TileIncomingAttackPushNotificationTickerText");
            }
        }

        /// <summary>
        /// The scout notification keys differ from the attack ones only in the middle word. A typo
        /// that moved a call to the wrong pair would still compile, because both pairs exist.
        /// </summary>
        public static string TileIncomingScoutPushNotificationSubtitle {
            get {
                return Get("TileIncomingScoutPushNotificationSubtitle");
            }
        }

        public static string TileIncomingScoutPushNotificationTickerText {
            get {
                return Get("TileIncomingScoutPushNotificationTickerText");
            }
        }

        /// <summary>
        /// Only the label comes from here. This code computes no time value and formats no
        /// duration.
        /// </summary>
        public static string TimeLeft {
            get {
                return Get("TimeLeft");
            }
        }

        public static string TimeScouting {
            get {
                return Get("TimeScouting");
            }
        }

        public static string TimeSecretGift {
            get {
                return Get("TimeSecretGift");
            }
        }

        public static string TimeUntilMarch {
            get {
                return Get("TimeUntilMarch");
            }
        }

        /// <summary>
        /// Passed to Get exactly as spelled. Correcting the letters in this literal alone would
        /// change the key being requested.
        /// </summary>
        public static string TimeUntillArival {
            get {
                return Get("TimeUntillArival");
            }
        }

        public static string TipItemsResourcesTab {
            get {
                return Get("TipItemsResourcesTab");
            }
        }

        /// <summary>
        /// The digit 3 is plain text inside the key, not a count or parameter. A table of another
        /// size would need its own key.
        /// </summary>
        public static string TitleTableTop3AllianceMembers {
            get {
                return Get("TitleTableTop3AllianceMembers");
            }
        }

        /// <summary>
        /// Sorts after TitleTableTop3AllianceMembers because 'o' (0x6F) is greater than 'i' (0x69)
        /// at the second character. Top10 appears in the key as literal characters.
        /// </summary>
        public static string Top10AlliancePrizesInfo {
            get {
                return Get("Top10AlliancePrizesInfo");
            }
        }

        public static string Top10AlliancePrizesTitle {
            get {
                return Get("Top10AlliancePrizesTitle");
            }
        }

        /// <summary>
        /// TotalHourlyUpkeep and the plain Upkeep key further down are separate terms. Sharing a
        /// word in the name does not mean they share text.
        /// </summary>
        public static string TotalHourlyUpkeep {
            get {
                return Get("TotalHourlyUpkeep");
            }
        }

        public static string TotalLoadAvailable {
            get {
                return Get("TotalLoadAvailable");
            }
        }

        public static string TotalMarches {
            get {
                return Get("TotalMarches");
            }
        }

        public static string TotalTax {
            get {
                return Get("TotalTax");
            }
        }

        /// <summary>
        /// Trade and the TradeHouse keys below begin with the same letters, so a bare "Trade" sorts
        /// first, as the shorter prefix.
        /// </summary>
        public static string Trade {
            get {
                return Get("Trade");
            }
        }

        public static string TradeHouseMoreInfoTooltip {
            get {
                return Get("TradeHouseMoreInfoTooltip");
            }
        }

        public static string TradeHouseRightColumnHeader {
            get {
                return Get("TradeHouseRightColumnHeader");
            }
        }

        /// <summary>
        /// TradeTax and TradeTaxReduction are separate keys, just as TaxRate and TaxReduction are.
        /// The tax texts live under two different prefixes.
        /// </summary>
        public static string TradeTax {
            get {
                return Get("TradeTax");
            }
        }

        public static string TradeTaxReduction {
            get {
                return Get("TradeTaxReduction");
            }
        }

        /// <summary>
        /// TradeTo sorts after TradeTaxReduction because 'o' (0x6F) is greater than 'a' (0x61) at
        /// the seventh character.
        /// </summary>
        public static string TradeTo {
            get {
                return Get("TradeTo");
            }
        }

        public static string Train {
            get {
                return Get("Train");
            }
        }

        /// <summary>
        /// The number 95 is literal text in the key. A pack with another number needs its own
        /// property and matching key, because Get receives no argument other than this string.
        /// </summary>
        public static string TrainBuildResearchPack95Description {
            get {
                return Get("TrainBuildResearchPack95Description");
            }
        }

        public static string TrainBuildResearchPack95Title {
            get {
                return Get("TrainBuildResearchPack95Title");
            }
        }

        public static string TrainCapacity {
            get {
                return Get("TrainCapacity");
            }
        }

        /// <summary>
        /// The literal is used verbatim. Its letters must match the stored term exactly, whatever
        /// the property name suggests.
        /// </summary>
        public static string TrainCategoryRecommenedQuest {
            get {
                return Get("TrainCategoryRecommenedQuest");
            }
        }

        public static string TrainCompleted {
            get {
                return Get("TrainCompleted");
            }
        }

        /// <summary>
        /// Another Subtitle and TickerText pair for a push notification. Both keys are needed to
        /// fill one notification.
        /// </summary>
        public static string TrainCompletedPushNotificationSubtitle {
            get {
                return Get("TrainCompletedPushNotificationSubtitle");
            }
        }

        public static string TrainCompletedPushNotificationTickerText {
            get {
                return Get("TrainCompletedPushNotificationTickerText");
            }
        }

        /// <summary>
        /// Sorts between TrainCompletedPushNotificationTickerText and TrainQuests because 'I'
        /// (0x49) falls between 'C' (0x43) and 'Q' (0x51).
        /// </summary>
        public static string TrainInProgressSpeedUpCurrentTrain {
            get {
                return Get("TrainInProgressSpeedUpCurrentTrain");
            }
        }

        public static string TrainQuests {
            get {
                return Get("TrainQuests");
            }
        }

        /// <summary>
        /// TrainingInProgress sorts after TrainQuests because uppercase 'Q' (0x51) is less than
        /// lowercase 'i' (0x69) at the sixth character. This shows that case, not dictionary order,
        /// places the members.
        /// </summary>
        public static string TrainingInProgress {
            get {
                return Get("TrainingInProgress");
            }
        }

        public static string TrainingInProgressDescription {
            get {
                return Get("TrainingInProgressDescription");
            }
        }

        public static string TrainingMenu {
            get {
                return Get("TrainingMenu");
            }
        }

        public static string TrainingProgressBar {
            get {
                return Get("TrainingProgressBar");
            }
        }

        /// <summary>
        /// Returns only the label for an idle queue. This code tracks no queue state.
        /// </summary>
        public static string TrainingQueueIdle {
            get {
                return Get("TrainingQueueIdle");
            }
        }

        /// <summary>
        /// The key "Transfer leadership" has a space and a lowercase l. It differs from
        /// "TransferLeadership", which the next property reads, so the two can resolve to different
        /// text.
        /// </summary>
        public static string Transfer_leadership {
            get {
                return Get("Transfer leadership");
            }
        }

        /// <summary>
        /// The camel-case key is distinct from the spaced one above. A caller switching between
        /// them changes which term is shown.
        /// </summary>
        public static string TransferLeadership {
            get {
                return Get("TransferLeadership");
            }
        }

        public static string TroopHeroBonuses {
            get {
                return Get("TroopHeroBonuses");
            }
        }

        public static string TroopResearchBonuses {
            get {
                return Get("TroopResearchBonuses");
            }
        }

        /// <summary>
        /// The four TroopStats keys each return one stat label. No stat values are read or computed
        /// here.
        /// </summary>
        public static string TroopStatsAttack {
            get {
                return Get("TroopStatsAttack");
            }
        }

        public static string TroopStatsDefense {
            get {
                return Get("TroopStatsDefense");
            }
        }

        public static string TroopStatsHealth {
            get {
                return Get("TroopStatsHealth");
            }
        }

        public static string TroopStatsSpeed {
            get {
                return Get("TroopStatsSpeed");
            }
        }

        /// <summary>
        /// TroopTier sorts before Troops because uppercase 'T' (0x54) precedes lowercase 's' (0x73)
        /// at the sixth character.
        /// </summary>
        public static string TroopTier {
            get {
                return Get("TroopTier");
            }
        }

        public static string Troops {
            get {
                return Get("Troops");
            }
        }

        public static string TroopsAreHealing {
            get {
                return Get("TroopsAreHealing");
            }
        }

        /// <summary>
        /// TroopsInjured and TroopsInjuredYourArmy are separate keys. The longer one is not derived
        /// from the shorter, and each is fetched on its own.
        /// </summary>
        public static string TroopsInjured {
            get {
                return Get("TroopsInjured");
            }
        }

        public static string TroopsInjuredYourArmy {
            get {
                return Get("TroopsInjuredYourArmy");
            }
        }

        public static string TroopsKilled {
            get {
                return Get("TroopsKilled");
            }
        }

        public static string TroopsKilledYourArmy {
            get {
                return Get("TroopsKilledYourArmy");
            }
        }

        /// <summary>
        /// This key has a capital L. Another key further down spells the same words with a
        /// lowercase l, and both are passed to Get unchanged.
        /// </summary>
        public static string TroopsLost {
            get {
                return Get("TroopsLost");
            }
        }

        public static string TroopsNeedResearch {
            get {
                return Get("TroopsNeedResearch");
            }
        }

        /// <summary>
        /// TroopsRallied and TroopsReinforced are separate terms, sorted by their seventh character
        /// ('a' 0x61 before 'e' 0x65).
        /// </summary>
        public static string TroopsRallied {
            get {
                return Get("TroopsRallied");
            }
        }

        public static string TroopsReinforced {
            get {
                return Get("TroopsReinforced");
            }
        }

        public static string TroopsStrongPoints {
            get {
                return Get("TroopsStrongPoints");
            }
        }

        public static string TroopsType {
            get {
                return Get("TroopsType");
            }
        }

        /// <summary>
        /// TroopsWeakPoints sits before Troopslost because uppercase 'W' (0x57) orders ahead of
        /// lowercase 'l' (0x6C).
        /// </summary>
        public static string TroopsWeakPoints {
            get {
                return Get("TroopsWeakPoints");
            }
        }

        /// <summary>
        /// Differs from the TroopsLost key only in the case of one letter. Both literals reach Get
        /// as written, so whether they yield the same text depends on how Get compares keys; don't
        /// treat them as interchangeable without checking that.
        /// </summary>
        public static string Troopslost {
            get {
                return Get("Troopslost");
            }
        }

        /// <summary>
        /// A plain button label fetched through Get. Retry logic is not part of this code.
        /// </summary>
        public static string TryAgain {
            get {
                return Get("TryAgain");
            }
        }

        /// <summary>
        /// Language names continue in sort order among the other T and U keys, so they are not
        /// grouped together in this file.
        /// </summary>
        public static string Turkish {
            get {
                return Get("Turkish");
            }
        }

        public static string TypeHere {
            get {
                return Get("TypeHere");
            }
        }

        public static string Ukrainian {
            get {
                return Get("Ukrainian");
            }
        }

        /// <summary>
        /// Unblock and UnblockUser are different keys. The popup message and title that follow are
        /// two more separate terms.
        /// </summary>
        public static string Unblock {
            get {
                return Get("Unblock");
            }
        }

        public static string UnblockUser {
            get {
                return Get("UnblockUser");
            }
        }

        /// <summary>
        /// The popup's message and title come from separate properties. Both must be read to fill
        /// the popup.
        /// </summary>
        public static string UnblockUserPopUpMessage {
            get {
                return Get("UnblockUserPopUpMessage");
            }
        }

        public static string UnblockUserPopUpTitle {
            get {
                return Get("UnblockUserPopUpTitle");
            }
        }

        public static string UncommonDailyQuest {
            get {
                return Get("UncommonDailyQuest");
            }
        }

        /// <summary>
        /// The University keys share a prefix and differ in suffix. No helper here joins a building
        /// name with a suffix, so each text needs its own property.
        /// </summary>
        public static string UniversityBuildingLongDescription {
            get {
                return Get("UniversityBuildingLongDescription");
            }
        }

        public static string UniversityBuildingName {
            get {
                return Get("UniversityBuildingName");
            }
        }

        public static string UniversityBuildingShortDescription {
            get {
                return Get("UniversityBuildingShortDescription");
            }
        }

        public static string UniversityBuildingTip {
            get {
                return Get("UniversityBuildingTip");
            }
        }

        /// <summary>
        /// Unknown is itself a stored term. Its text comes from Get like any other, so it is not a
        /// fallback value this code substitutes.
        /// </summary>
        public static string Unknown {
            get {
                return Get("Unknown");
            }
        }

        public static string UnlockMoreAvatarsInfo {
            get {
                return Get("UnlockMoreAvatarsInfo");
            }
        }

        public static string Unoccupied {
            get {
                return Get("Unoccupied");
            }
        }

        /// <summary>
        /// A separate key from the iOS variant below. Nothing here chooses between the two, so the
        /// caller decides which property to read.
        /// </summary>
        public static string UpdateAvailableDescription {
            get {
                return Get("UpdateAvailableDescription");
            }
        }

        /// <summary>
        /// The suffix is part of the key string. Get receives "UpdateAvailableDescriptioniOS" as
        /// is, and this code makes no platform check.
        /// </summary>
        public static string UpdateAvailableDescriptioniOS {
            get {
                return Get("UpdateAvailableDescriptioniOS");
            }
        }

        public static string UpdateAvailableOk {
            get {
                return Get("UpdateAvailableOk");
            }
        }

        public static string UpdateAvailableTitle {
            get {
                return Get("UpdateAvailableTitle");
            }
        }

        public static string Upgrade {
            get {
                return Get("Upgrade");
            }
        }

        /// <summary>
        /// Another push notification split into Subtitle and TickerText keys, each fetched
        /// separately.
        /// </summary>
        public static string UpgradePushNotificationSubtitle {
            get {
                return Get("UpgradePushNotificationSubtitle");
            }
        }

        public static string UpgradePushNotificationTickerText {
            get {
                return Get("UpgradePushNotificationTickerText");
            }
        }

        /// <summary>
        /// UpgradeScroll, UpgradeScrollInformation, UpgradeScrollsRequired and
        /// UpgradeScrollsToolTip are four independent keys, some with "Scrolls" and one with
        /// "Scroll". Each literal must be matched exactly.
        /// </summary>
        public static string UpgradeScroll {
            get {
                return Get("UpgradeScroll");
            }
        }

        public static string UpgradeScrollInformation {
            get {
                return Get("UpgradeScrollInformation");
            }
        }

        public static string UpgradeScrollsRequired {
            get {
                return Get("UpgradeScrollsRequired");
            }
        }

        public static string UpgradeScrollsToolTip {
            get {
                return Get("UpgradeScrollsToolTip");
            }
        }

        public static string Upkeep {
            get {
                return Get("Upkeep");
            }
        }

        public static string Use {
            get {
                return Get("Use");
            }
        }

        /// <summary>
        /// UseFREESpeedUpWindow sorts before UseItem because 'F' (0x46) precedes 'I' (0x49), and
        /// the uppercase run FREE sorts by its characters like any other.
        /// </summary>
        public static string UseFREESpeedUpWindow {
            get {
                return Get("UseFREESpeedUpWindow");
            }
        }

        public static string UseItem {
            get {
                return Get("UseItem");
            }
        }

        /// <summary>
        /// UserChangeNameDescription follows UseItem because 'I' (0x49) is less than 'r' (0x72) at
        /// the fourth character.
        /// </summary>
        public static string UserChangeNameDescription {
            get {
                return Get("UserChangeNameDescription");
            }
        }

        public static string UserHelpedYouOnTimer {
            get {
                return Get("UserHelpedYouOnTimer");
            }
        }

        public static string UserName {
            get {
                return Get("UserName");
            }
        }

        public static string UserProfile {
            get {
                return Get("UserProfile");
            }
        }

        /// <summary>
        /// VIPActiveButton sorts before ValidateEmailPopUpText because uppercase 'I' (0x49) is less
        /// than lowercase 'a' (0x61) at the second character.
        /// </summary>
        public static string VIPActiveButton {
            get {
                return Get("VIPActiveButton");
            }
        }

        /// <summary>
        /// The email popup's text and title are separate keys, read independently.
        /// </summary>
        public static string ValidateEmailPopUpText {
            get {
                return Get("ValidateEmailPopUpText");
            }
        }

        public static string ValidateEmailPopUpTitle {
            get {
                return Get("ValidateEmailPopUpTitle");
            }
        }

        /// <summary>
        /// The three Vault keys are separate terms for different pieces of the same screen. Each is
        /// looked up on its own.
        /// </summary>
        public static string VaultMoreInfoRightColumnHeader {
            get {
                return Get("VaultMoreInfoRightColumnHeader");
            }
        }

        public static string VaultMoreInformationTooltip {
            get {
                return Get("VaultMoreInformationTooltip");
            }
        }

        public static string VaultTableRightColumnContent {
            get {
                return Get("VaultTableRightColumnContent");
            }
        }

        public static string VerifyButton {
            get {
                return Get("VerifyButton");
            }
        }

        public static string Victory {
            get {
                return Get("Victory");
            }
        }

        public static string Vietnamese {
            get {
                return Get("Vietnamese");
            }
        }

        /// <summary>
        /// View and the View-prefixed keys that follow are all separate terms. The shorter key
        /// sorts first because it is a prefix of the others.
        /// </summary>
        public static string View {
            get {
                return Get("View");
            }
        }

        /// <summary>
        /// The key "View location on map" contains spaces, so the property name uses underscores.
        /// Keep the spaces in the literal.
        /// </summary>
        public static string View_location_on_map {
            get {
                return Get("View location on map");
            }
        }

        public static string ViewAllMembersButton {
            get {
                return Get("ViewAllMembersButton");
            }
        }

        public static string ViewAllMembersPopupDescription {
            get {
                return Get("ViewAllMembersPopupDescription");
            }
        }

        public static string ViewAllPrizes {
            get {
                return Get("ViewAllPrizes");
            }
        }

        public static string ViewDetails {
            get {
                return Get("ViewDetails");
            }
        }

        public static string ViewLoginActivity {
            get {
                return Get("ViewLoginActivity");
            }
        }

        public static string ViewPrizes {
            get {
                return Get("ViewPrizes");
            }
        }

        public static string ViewUserOnMap {
            get {
                return Get("ViewUserOnMap");
            }
        }

        /// <summary>
        /// VipActivateButton and VIPActiveButton differ in case and in wording. They are two
        /// distinct keys, and neither is an alias for the other.
        /// </summary>
        public static string VipActivateButton {
            get {
                return Get("VipActivateButton");
            }
        }

        public static string VipAddPointsButton {
            get {
                return Get("VipAddPointsButton");
            }
        }

        public static string VipBenefitsHeader {
            get {
                return Get("VipBenefitsHeader");
            }
        }

        public static string VipBenefitsNotEnoughPoints {
            get {
                return Get("VipBenefitsNotEnoughPoints");
            }
        }

        public static string VipDialogDescription {
            get {
                return Get("VipDialogDescription");
            }
        }

        /// <summary>
        /// The trailing 1 and 2 are part of the two VipDialogInfoText keys. A call site that builds
        /// "VipDialogInfoText" + 2 passes the same string as the second property.
        /// </summary>
        public static string VipDialogInfoText1 {
            get {
                return Get("VipDialogInfoText1");
            }
        }

        public static string VipDialogInfoText2 {
            get {
                return Get("VipDialogInfoText2");
            }
        }

        public static string VipDialogProgressBar {
            get {
                return Get("VipDialogProgressBar");
            }
        }

        public static string VipDialogTitle {
            get {
                return Get("VipDialogTitle");
            }
        }

        /// <summary>
        /// The VIP expiry notification uses the same Subtitle and TickerText split as the other
        /// push texts.
        /// </summary>
        public static string VipExpiringPushNotificationSubtitle {
            get {
                return Get("VipExpiringPushNotificationSubtitle");
            }
        }

        public static string VipExpiringPushNotificationTickerText {
            get {
                return Get("VipExpiringPushNotificationTickerText");
            }
        }

        public static string VipInactivePopupText {
            get {
                return Get("VipInactivePopupText");
            }
        }

        public static string VipInactivePopupTitle {
            get {
                return Get("VipInactivePopupTitle");
            }
        }

        public static string VipLoginStreak {
            get {
                return Get("VipLoginStreak");
            }
        }

        public static string VipNextLogin {
            get {
                return Get("VipNextLogin");
            }
        }

        public static string VipPointsAddedNotification {
            get {
                return Get("VipPointsAddedNotification");
            }
        }

        /// <summary>
        /// VipQuest and VipQuests differ only by a trailing s and are separate keys. Picking the
        /// wrong one still compiles and simply reads the other term.
        /// </summary>
        public static string VipQuest {
            get {
                return Get("VipQuest");
            }
        }

        /// <summary>
        /// The finished-quest notification has a description and a title under separate keys.
        /// </summary>
        public static string VipQuestFinishedNotificationDescription {
            get {
                return Get("VipQuestFinishedNotificationDescription");
            }
        }

        public static string VipQuestFinishedNotificationTitle {
            get {
                return Get("VipQuestFinishedNotificationTitle");
            }
        }

        public static string VipQuests {
            get {
                return Get("VipQuests");
            }
        }

        public static string VipTimeAddedNotification {
            get {
                return Get("VipTimeAddedNotification");
            }
        }

        /// <summary>
        /// Wait is a standalone term fetched through Get. No delay or timing happens in this code.
        /// </summary>
        public static string Wait {
            get {
                return Get("Wait");
            }
        }

        /// <summary>
        /// The Walls keys share a prefix like the other building groups. Each suffix is a separate
        /// lookup.
        /// </summary>
        public static string WallsBuildingLongDescription {
            get {
                return Get("WallsBuildingLongDescription");
            }
        }

        public static string WallsBuildingName {
            get {
                return Get("WallsBuildingName");
            }
        }

        public static string WallsBuildingTip {
            get {
                return Get("WallsBuildingTip");
            }
        }

        public static string WallsMoreInformationTooltip {
            get {
                return Get("WallsMoreInformationTooltip");
            }
        }

        /// <summary>
        /// War sorts before WarPack200Description because the shorter string is a prefix of the
        /// longer.
        /// </summary>
        public static string War {
            get {
                return Get("War");
            }
        }

        /// <summary>
        /// WarPack200 sorts before WarPack45 because comparison goes character by character: '2'
        /// (0x32) is less than '4' (0x34), whatever the numeric size.
        /// </summary>
        public static string WarPack200Description {
            get {
                return Get("WarPack200Description");
            }
        }

        public static string WarPack200Title {
            get {
                return Get("WarPack200Title");
            }
        }

        public static string WarPack45Description {
            get {
                return Get("WarPack45Description");
            }
        }

        public static string WarPack45Title {
            get {
                return Get("WarPack45Title");
            }
        }

        /// <summary>
        /// The WarScrolls keys mirror the UpgradeScroll ones in shape but are entirely separate
        /// terms.
        /// </summary>
        public static string WarScrollsInformation {
            get {
                return Get("WarScrollsInformation");
            }
        }

        public static string WarScrollsRequired {
            get {
                return Get("WarScrollsRequired");
            }
        }

        public static string WarScrollsToolTip {
            get {
                return Get("WarScrollsToolTip");
            }
        }

        public static string Warning {
            get {
                return Get("Warning");
            }
        }

        /// <summary>
        /// The speed-up warning's description and title are separate keys.
        /// </summary>
        public static string WarningSpeedUpDescription {
            get {
                return Get("WarningSpeedUpDescription");
            }
        }

        public static string WarningSpeedUpTitle {
            get {
                return Get("WarningSpeedUpTitle");
            }
        }

        /// <summary>
        /// The four WarzoneDialogDescription keys differ only in their final digit. Building
        /// "WarzoneDialogDescription" + 3 gives "WarzoneDialogDescription3", the same string the
        /// third property passes, so a loop over 1 to 4 with Get would reach the same four terms.
        /// </summary>
        public static string WarzoneDialogDescription1 {
            get {
                return Get("WarzoneDialogDescription1");
            }
        }

        public static string WarzoneDialogDescription2 {
            get {
                return Get("WarzoneDialogDescription2");
            }
        }

        public static string WarzoneDialogDescription3 {
            get {
                return Get("WarzoneDialogDescription3");
            }
        }

        public static string WarzoneDialogDescription4 {
            get {
                return Get("WarzoneDialogDescription4");
            }
        }

        /// <summary>
        /// WarzoneDialogTitle sorts after the numbered descriptions because 'T' (0x54) is greater
        /// than 'D' (0x44).
        /// </summary>
        public static string WarzoneDialogTitle {
            get {
                return Get("WarzoneDialogTitle");
            }
        }

        public static string WarzoneDialogWarning {
            get {
                return Get("WarzoneDialogWarning");
            }
        }

        /// <summary>
        /// The warzone march notification has its own text and title keys, separate from the dialog
        /// keys above.
        /// </summary>
        public static string WarzoneMarchNotificationText {
            get {
                return Get("WarzoneMarchNotificationText");
            }
        }

        public static string WarzoneMarchNotificationTitle {
            get {
                return Get("WarzoneMarchNotificationTitle");
            }
        }

        /// <summary>
        /// The WatchAd keys come in plain and Free variants. Each is its own term, and no ad logic
        /// runs here.
        /// </summary>
        public static string WatchAdButton {
            get {
                return Get("WatchAdButton");
            }
        }

        public static string WatchAdDescription {
            get {
                return Get("WatchAdDescription");
            }
        }

        public static string WatchAdFreeDescription {
            get {
                return Get("WatchAdFreeDescription");
            }
        }

        public static string WatchAdFreeTitle {
            get {
                return Get("WatchAdFreeTitle");
            }
        }

        public static string WatchAdTitle {
            get {
                return Get("WatchAdTitle");
            }
        }

        public static string WatchTowerAbilities {
            get {
                return Get("WatchTowerAbilities");
            }
        }

        /// <summary>
        /// The WatchTowerAbility keys are ordered as strings, not numbers: 1, 11, 13, 15, 17, 19,
        /// 21, 22, 3, 5, 7, 9. A key ending in 23 would go after 22 and before 3.
        /// </summary>
        public static string WatchTowerAbility1 {
            get {
                return Get("WatchTowerAbility1");
            }
        }

        public static string WatchTowerAbility11 {
            get {
                return Get("WatchTowerAbility11");
            }
        }

        public static string WatchTowerAbility13 {
            get {
                return Get("WatchTowerAbility13");
            }
        }

        public static string WatchTowerAbility15 {
            get {
                return Get("WatchTowerAbility15");
            }
        }

        public static string WatchTowerAbility17 {
            get {
                return Get("WatchTowerAbility17");
            }
        }

        public static string WatchTowerAbility19 {
            get {
                return Get("WatchTowerAbility19");
            }
        }

        public static string WatchTowerAbility21 {
            get {
                return Get("WatchTowerAbility21");
            }
        }

        public static string WatchTowerAbility22 {
            get {
                return Get("WatchTowerAbility22");
            }
        }

        /// <summary>
        /// WatchTowerAbility3 follows WatchTowerAbility22 because '3' (0x33) is greater than '2'
        /// (0x32) at the first character where they differ.
        /// </summary>
        public static string WatchTowerAbility3 {
            get {
                return Get("WatchTowerAbility3");
            }
        }

        public static string WatchTowerAbility5 {
            get {
                return Get("WatchTowerAbility5");
            }
        }

        public static string WatchTowerAbility7 {
            get {
                return Get("WatchTowerAbility7");
            }
        }

        public static string WatchTowerAbility9 {
            get {
                return Get("WatchTowerAbility9");
            }
        }

        /// <summary>
        /// The key is passed verbatim, so its exact letters must match the stored term.
        /// </summary>
        public static string WatchTowerMoreInfoTooptip {
            get {
                return Get("WatchTowerMoreInfoTooptip");
            }
        }

        public static string WatchTowerMoreInforRightColumnHeader {
            get {
                return Get("WatchTowerMoreInforRightColumnHeader");
            }
        }

        /// <summary>
        /// Watchtower with a lowercase t sorts after the WatchTower keys because 't' (0x74) is
        /// greater than 'T' (0x54). The two spellings are different key prefixes.
        /// </summary>
        public static string WatchtowerBuildingLongDescription {
            get {
                return Get("WatchtowerBuildingLongDescription");
            }
        }

        public static string WatchtowerBuildingName {
            get {
                return Get("WatchtowerBuildingName");
            }
        }

        public static string WatchtowerBuildingShortDescription {
            get {
                return Get("WatchtowerBuildingShortDescription");
            }
        }

        public static string WatchtowerBuildingTip {
            get {
                return Get("WatchtowerBuildingTip");
            }
        }

        /// <summary>
        /// The three Watchtower rally and reinforcement texts are independent keys, each fetched on
        /// its own.
        /// </summary>
        public static string WatchtowerRallyReinforcementText {
            get {
                return Get("WatchtowerRallyReinforcementText");
            }
        }

        public static string WatchtowerRallyText {
            get {
                return Get("WatchtowerRallyText");
            }
        }

        public static string WatchtowerReinforcementText {
            get {
                return Get("WatchtowerReinforcementText");
            }
        }

        /// <summary>
        /// The key begins with these exact letters. It must match the stored term as written, and
        /// its sort position follows from those characters.
        /// </summary>
        public static string WawWinterPackDescription {
            get {
                return Get("WawWinterPackDescription");
            }
        }

        public static string WawWinterPackTitle {
            get {
                return Get("WawWinterPackTitle");
            }
        }

        /// <summary>
        /// The key "Weak Label" has a space, so the property name uses an underscore instead.
        /// </summary>
        public static string Weak_Label {
            get {
                return Get("Weak Label");
            }
        }

        public static string WebsiteMenu {
            get {
                return Get("WebsiteMenu");
            }
        }

        /// <summary>
        /// The welcome message's body and subject are separate keys, read independently.
        /// </summary>
        public static string WelcomeMessageBody {
            get {
                return Get("WelcomeMessageBody");
            }
        }

        public static string WelcomeMessageSubject {
            get {
                return Get("WelcomeMessageSubject");
            }
        }

        /// <summary>
        /// The key is used exactly as written, including the letter T before Description, so it
        /// sorts ahead of WinnerPrizeModalTitle ('D' 0x44 before 'i' 0x69).
        /// </summary>
        public static string WinnerPrizeModalTDescription {
            get {
                return Get("WinnerPrizeModalTDescription");
            }
        }

        public static string WinnerPrizeModalTitle {
            get {
                return Get("WinnerPrizeModalTitle");
            }
        }

        /// <summary>
        /// The Wonder keys form the largest shared-prefix run here. They stay in ordinal order, so
        /// uppercase-led suffixes sort before lowercase ones at the same position.
        /// </summary>
        public static string WonderAlliance {
            get {
                return Get("WonderAlliance");
            }
        }

        public static string WonderBattleReportHeader {
            get {
                return Get("WonderBattleReportHeader");
            }
        }

        /// <summary>
        /// A Subtitle and TickerText pair for the captured notification, one Get call each.
        /// </summary>
        public static string WonderCapturedPushNotificationSubtitle {
            get {
                return Get("WonderCapturedPushNotificationSubtitle");
            }
        }

        public static string WonderCapturedPushNotificationTickerText {
            get {
                return Get("WonderCapturedPushNotificationTickerText");
            }
        }

        public static string WonderDialogTip {
            get {
                return Get("WonderDialogTip");
            }
        }

        public static string WonderEnterButton {
            get {
                return Get("WonderEnterButton");
            }
        }

        /// <summary>
        /// The contested notification follows the same two-key split under a longer prefix.
        /// </summary>
        public static string WonderEntersContestedPushNotificationSubtitle {
            get {
                return Get("WonderEntersContestedPushNotificationSubtitle");
            }
        }

        public static string WonderEntersContestedPushNotificationTickerText {
            get {
                return Get("WonderEntersContestedPushNotificationTickerText");
            }
        }

        /// <summary>
        /// The key is used as written. This property only returns text and holds no rule about the
        /// case its name refers to.
        /// </summary>
        public static string WonderInfoKvKException {
            get {
                return Get("WonderInfoKvKException");
            }
        }

        public static string WonderInfoOverview {
            get {
                return Get("WonderInfoOverview");
            }
        }

        /// <summary>
        /// The numbered paragraph text and title keys pair by their final digit. The text and title
        /// for paragraph 1 are two separate lookups.
        /// </summary>
        public static string WonderInfoParagraphText1 {
            get {
                return Get("WonderInfoParagraphText1");
            }
        }

        public static string WonderInfoParagraphText2 {
            get {
                return Get("WonderInfoParagraphText2");
            }
        }

        public static string WonderInfoParagraphTitle1 {
            get {
                return Get("WonderInfoParagraphTitle1");
            }
        }

        public static string WonderInfoParagraphTitle2 {
            get {
                return Get("WonderInfoParagraphTitle2");
            }
        }

        public static string WonderInfoReinforce {
            get {
                return Get("WonderInfoReinforce");
            }
        }

        public static string WonderInfoTitle {
            get {
                return Get("WonderInfoTitle");
            }
        }

        public static string WonderKing {
            get {
                return Get("WonderKing");
            }
        }

        public static string WonderKingBenefits {
            get {
                return Get("WonderKingBenefits");
            }
        }

        /// <summary>
        /// The lost notification's Subtitle and TickerText keys, each read independently.
        /// </summary>
        public static string WonderLostPushNotificationSubtitle {
            get {
                return Get("WonderLostPushNotificationSubtitle");
            }
        }

        public static string WonderLostPushNotificationTickerText {
            get {
                return Get("WonderLostPushNotificationTickerText");
            }
        }

        public static string WonderName {
            get {
                return Get("WonderName");
            }
        }

        public static string WonderNotOccupied {
            get {
                return Get("WonderNotOccupied");
            }
        }

        public static string WonderNoticeNoAllianceAttack {
            get {
                return Get("WonderNoticeNoAllianceAttack");
            }
        }

        public static string WonderOnlyKingHero {
            get {
                return Get("WonderOnlyKingHero");
            }
        }

        public static string WonderPushNotificationsCategory {
            get {
                return Get("WonderPushNotificationsCategory");
            }
        }

        public static string WonderReinforcementsButton {
            get {
                return Get("WonderReinforcementsButton");
            }
        }

        public static string WonderReinforcementsTip {
            get {
                return Get("WonderReinforcementsTip");
            }
        }

        public static string WonderReinforcementsTitle {
            get {
                return Get("WonderReinforcementsTitle");
            }
        }

        public static string WonderScoutReportHeader {
            get {
                return Get("WonderScoutReportHeader");
            }
        }

        /// <summary>
        /// WonderStatusContested and WonderStatusContestedNoTimer are two separate keys. Nothing
        /// here picks between them based on a timer, so the caller chooses.
        /// </summary>
        public static string WonderStatusContested {
            get {
                return Get("WonderStatusContested");
            }
        }

        public static string WonderStatusContestedNoTimer {
            get {
                return Get("WonderStatusContestedNoTimer");
            }
        }

        public static string WonderStatusProtected {
            get {
                return Get("WonderStatusProtected");
            }
        }

        /// <summary>
        /// The WonderTitle keys are separate terms. WonderTitles sorts after WonderTitleNotAssigned
        /// because 'N' (0x4E) is less than 's' (0x73).
        /// </summary>
        public static string WonderTitleAssignedTo {
            get {
                return Get("WonderTitleAssignedTo");
            }
        }

        public static string WonderTitleError {
            get {
                return Get("WonderTitleError");
            }
        }

        public static string WonderTitleNotAssigned {
            get {
                return Get("WonderTitleNotAssigned");
            }
        }

        public static string WonderTitles {
            get {
                return Get("WonderTitles");
            }
        }

        /// <summary>
        /// The Wood keys return labels only. No capacity or production value is calculated here.
        /// </summary>
        public static string WoodCapacity {
            get {
                return Get("WoodCapacity");
            }
        }

        public static string WoodProduction {
            get {
                return Get("WoodProduction");
            }
        }

        public static string WoodResource {
            get {
                return Get("WoodResource");
            }
        }

        /// <summary>
        /// The WorldMapTile keys each return one terrain label. This code does no tile-type
        /// mapping.
        /// </summary>
        public static string WorldMapTileForest {
            get {
                return Get("WorldMapTileForest");
            }
        }

        public static string WorldMapTileGrass {
            get {
                return Get("WorldMapTileGrass");
            }
        }

        public static string WorldMapTileHills {
            get {
                return Get("WorldMapTileHills");
            }
        }

        public static string WorldMapTileMonster {
            get {
                return Get("WorldMapTileMonster");
            }
        }

        public static string WorldMapTileMountain {
            get {
                return Get("WorldMapTileMountain");
            }
        }

        public static string WorldMapTileSwamp {
            get {
                return Get("WorldMapTileSwamp");
            }
        }

        public static string Wounded {
            get {
                return Get("Wounded");
            }
        }

        public static string Wraith {
            get {
                return Get("Wraith");
            }
        }

        /// <summary>
        /// XPResource sorts before XpPointsAddedNotification because uppercase 'P' (0x50) is less
        /// than lowercase 'p' (0x70) at the second character.
        /// </summary>
        public static string XPResource {
            get {
                return Get("XPResource");
            }
        }

        public static string XpPointsAddedNotification {
            get {
                return Get("XpPointsAddedNotification");
            }
        }

        public static string Yes {
            get {
                return Get("Yes");
            }
        }

        /// <summary>
        /// Each missing-item message has its own fixed key. There is no template here that takes
        /// the item as a parameter, so a new item type needs a new property.
        /// </summary>
        public static string YouDoNotHaveAMarchRecallItem {
            get {
                return Get("YouDoNotHaveAMarchRecallItem");
            }
        }

        public static string YouDoNotHaveARefreshAllianceQuestsItem {
            get {
                return Get("YouDoNotHaveARefreshAllianceQuestsItem");
            }
        }

        public static string YouDoNotHaveARefreshDailyQuestsItem {
            get {
                return Get("YouDoNotHaveARefreshDailyQuestsItem");
            }
        }

        public static string YouDoNotHaveARefreshVipQuestsItem {
            get {
                return Get("YouDoNotHaveARefreshVipQuestsItem");
            }
        }

        public static string YouDoNotHaveATeleportItem {
            get {
                return Get("YouDoNotHaveATeleportItem");
            }
        }

        /// <summary>
        /// YouRequireTheseToUnlockSkill sorts after the YouDoNotHave keys because 'R' (0x52) is
        /// greater than 'D' (0x44).
        /// </summary>
        public static string YouRequireTheseToUnlockSkill {
            get {
                return Get("YouRequireTheseToUnlockSkill");
            }
        }

        /// <summary>
        /// YourArmy and YourLord are separate lookups, sorted by their fifth character ('A' before
        /// 'L').
        /// </summary>
        public static string YourArmy {
            get {
                return Get("YourArmy");
            }
        }

        public static string YourLord {
            get {
                return Get("YourLord");
            }
        }

        /// <summary>
        /// This is the last member because its key starts with a lowercase letter, and 'a' (0x61)
        /// sorts after every uppercase letter. It follows YourLord under ordinal order.
        /// </summary>
        public static string antiscoutBoosterDescription {
            get {
                return Get("antiscoutBoosterDescription");
            }
        }
    }
}
