/*
 * Exposes a fixed list of text keys as read-only static string properties, most of them grouped by
 * a shared prefix with Title, Description, ItemTitle and ItemDescription suffixes. Each getter
 * hands one string literal, identical to its own property name, to Get and returns whatever Get
 * gives back. Nothing is cached or stored, so every read makes a fresh call, and no property
 * depends on another or on the order of reads. There are no setters or parameters, so a new key
 * needs a new property.
 */
namespace I2.Loc
{
    // I2.Loc.ScriptLocalization
    
    public static partial class ScriptLocalization
    {
        
        // Properties
        public static string antiscoutBoosterItemDescription
        {
            // The literal and the property name are the same text but are not linked: renaming the
            // property still requests this key, while editing the literal changes the requested
            // key for every caller.
            get { return Get("antiscoutBoosterItemDescription"); }
        }
        public static string antiscoutBoosterItemTitle
        {
            get { return Get("antiscoutBoosterItemTitle"); }
        }
        public static string antiscoutBoosterTitle
        {
            get { return Get("antiscoutBoosterTitle"); }
        }
        /// <summary>
        /// A one-letter key; the getter requests exactly the string c, so editing that literal
        /// changes the lookup even though callers still read the property c.
        /// </summary>
        public static string c
        {
            get { return Get("c"); }
        }
        /// <summary>
        /// From here most boosters have four getters per prefix, Description, ItemDescription,
        /// ItemTitle and Title, kept in alphabetical order.
        /// </summary>
        public static string constructionSpeedBoosterDescription
        {
            // Description and ItemDescription are separate keys; this getter requests only the
            // Item one and never falls back to the plain Description key.
            get { return Get("constructionSpeedBoosterDescription"); }
        }
        public static string constructionSpeedBoosterItemDescription
        {
            get { return Get("constructionSpeedBoosterItemDescription"); }
        }
        public static string constructionSpeedBoosterItemTitle
        {
            get { return Get("constructionSpeedBoosterItemTitle"); }
        }
        public static string constructionSpeedBoosterTitle
        {
            get { return Get("constructionSpeedBoosterTitle"); }
        }
        /// <summary>
        /// The equipment chest keys break the four-getter pattern: the construction entry has only
        /// Description and Title, and the Large, Medium and Small sizes each have a Title and no
        /// description.
        /// </summary>
        public static string equipmentChestConstructionDescription
        {
            get { return Get("equipmentChestConstructionDescription"); }
        }
        public static string equipmentChestConstructionTitle
        {
            get { return Get("equipmentChestConstructionTitle"); }
        }
        public static string equipmentChestLargeTitle
        {
            get { return Get("equipmentChestLargeTitle"); }
        }
        public static string equipmentChestMediumTitle
        {
            get { return Get("equipmentChestMediumTitle"); }
        }
        public static string equipmentChestSmallTitle
        {
            get { return Get("equipmentChestSmallTitle"); }
        }
        /// <summary>
        /// Food production uses the four-getter booster set, as do the iron, silver, stone and wood
        /// production groups further down; the groups differ only in the resource word at the start
        /// of each key.
        /// </summary>
        public static string foodProductionBoosterDescription
        {
            get { return Get("foodProductionBoosterDescription"); }
        }
        public static string foodProductionBoosterItemDescription
        {
            get { return Get("foodProductionBoosterItemDescription"); }
        }
        public static string foodProductionBoosterItemTitle
        {
            get { return Get("foodProductionBoosterItemTitle"); }
        }
        public static string foodProductionBoosterTitle
        {
            get { return Get("foodProductionBoosterTitle"); }
        }
        /// <summary>
        /// Gathering speed is one of several speed boosters, with construction, march, research and
        /// training, that share the same four key suffixes.
        /// </summary>
        public static string gatheringSpeedBoosterDescription
        {
            get { return Get("gatheringSpeedBoosterDescription"); }
        }
        public static string gatheringSpeedBoosterItemDescription
        {
            get { return Get("gatheringSpeedBoosterItemDescription"); }
        }
        public static string gatheringSpeedBoosterItemTitle
        {
            get { return Get("gatheringSpeedBoosterItemTitle"); }
        }
        public static string gatheringSpeedBoosterTitle
        {
            get { return Get("gatheringSpeedBoosterTitle"); }
        }
        /// <summary>
        /// Hero stamina has only the Item pair, with no Title or Description getter for a hero
        /// stamina booster.
        /// </summary>
        public static string heroStaminaItemDescription
        {
            get { return Get("heroStaminaItemDescription"); }
        }
        public static string heroStaminaItemTitle
        {
            get { return Get("heroStaminaItemTitle"); }
        }
        public static string ironProductionBoosterDescription
        {
            get { return Get("ironProductionBoosterDescription"); }
        }
        public static string ironProductionBoosterItemDescription
        {
            get { return Get("ironProductionBoosterItemDescription"); }
        }
        public static string ironProductionBoosterItemTitle
        {
            get { return Get("ironProductionBoosterItemTitle"); }
        }
        public static string ironProductionBoosterTitle
        {
            get { return Get("ironProductionBoosterTitle"); }
        }
        /// <summary>
        /// Kingdom pass has only the plain Title and Description, and no Item keys.
        /// </summary>
        public static string kingdomPassBoosterDescription
        {
            get { return Get("kingdomPassBoosterDescription"); }
        }
        public static string kingdomPassBoosterTitle
        {
            get { return Get("kingdomPassBoosterTitle"); }
        }
        /// <summary>
        /// The leveluppack keys are lowercase up to the suffix, unlike the camel-cased names around
        /// them; the literal must keep that exact spelling to go on requesting the same key.
        /// </summary>
        public static string leveluppackDescription
        {
            get { return Get("leveluppackDescription"); }
        }
        public static string leveluppackTitle
        {
            get { return Get("leveluppackTitle"); }
        }
        /// <summary>
        /// The lordXp prefix covers six getters: the four booster keys plus a separate lordXpItem
        /// pair without Booster in the name, so lordXpItemTitle and lordXpBoosterItemTitle are
        /// different keys.
        /// </summary>
        public static string lordXpBoosterDescription
        {
            get { return Get("lordXpBoosterDescription"); }
        }
        public static string lordXpBoosterItemDescription
        {
            get { return Get("lordXpBoosterItemDescription"); }
        }
        public static string lordXpBoosterItemTitle
        {
            get { return Get("lordXpBoosterItemTitle"); }
        }
        public static string lordXpBoosterTitle
        {
            get { return Get("lordXpBoosterTitle"); }
        }
        public static string lordXpItemDescription
        {
            get { return Get("lordXpItemDescription"); }
        }
        public static string lordXpItemTitle
        {
            get { return Get("lordXpItemTitle"); }
        }
        /// <summary>
        /// March size and march speed are separate four-getter sets that differ only in their
        /// second word.
        /// </summary>
        public static string marchSizeBoosterDescription
        {
            get { return Get("marchSizeBoosterDescription"); }
        }
        public static string marchSizeBoosterItemDescription
        {
            get { return Get("marchSizeBoosterItemDescription"); }
        }
        public static string marchSizeBoosterItemTitle
        {
            get { return Get("marchSizeBoosterItemTitle"); }
        }
        public static string marchSizeBoosterTitle
        {
            get { return Get("marchSizeBoosterTitle"); }
        }
        public static string marchSpeedBoosterDescription
        {
            get { return Get("marchSpeedBoosterDescription"); }
        }
        public static string marchSpeedBoosterItemDescription
        {
            get { return Get("marchSpeedBoosterItemDescription"); }
        }
        public static string marchSpeedBoosterItemTitle
        {
            get { return Get("marchSpeedBoosterItemTitle"); }
        }
        public static string marchSpeedBoosterTitle
        {
            get { return Get("marchSpeedBoosterTitle"); }
        }
        /// <summary>
        /// Peace shield uses the same four suffixes as the boosters but has no Booster in its keys.
        /// </summary>
        public static string peaceShieldDescription
        {
            get { return Get("peaceShieldDescription"); }
        }
        public static string peaceShieldItemDescription
        {
            get { return Get("peaceShieldItemDescription"); }
        }
        public static string peaceShieldItemTitle
        {
            get { return Get("peaceShieldItemTitle"); }
        }
        public static string peaceShieldTitle
        {
            get { return Get("peaceShieldTitle"); }
        }
        /// <summary>
        /// Research speed carries the full four-getter set, the same shape as training speed
        /// further down.
        /// </summary>
        public static string researchSpeedBoosterDescription
        {
            get { return Get("researchSpeedBoosterDescription"); }
        }
        public static string researchSpeedBoosterItemDescription
        {
            get { return Get("researchSpeedBoosterItemDescription"); }
        }
        public static string researchSpeedBoosterItemTitle
        {
            get { return Get("researchSpeedBoosterItemTitle"); }
        }
        public static string researchSpeedBoosterTitle
        {
            get { return Get("researchSpeedBoosterTitle"); }
        }
        public static string silverProductionBoosterDescription
        {
            get { return Get("silverProductionBoosterDescription"); }
        }
        public static string silverProductionBoosterItemDescription
        {
            get { return Get("silverProductionBoosterItemDescription"); }
        }
        public static string silverProductionBoosterItemTitle
        {
            get { return Get("silverProductionBoosterItemTitle"); }
        }
        public static string silverProductionBoosterTitle
        {
            get { return Get("silverProductionBoosterTitle"); }
        }
        public static string stoneProductionBoosterDescription
        {
            get { return Get("stoneProductionBoosterDescription"); }
        }
        public static string stoneProductionBoosterItemDescription
        {
            get { return Get("stoneProductionBoosterItemDescription"); }
        }
        public static string stoneProductionBoosterItemTitle
        {
            get { return Get("stoneProductionBoosterItemTitle"); }
        }
        public static string stoneProductionBoosterTitle
        {
            get { return Get("stoneProductionBoosterTitle"); }
        }
        /// <summary>
        /// Each subscription duration has a Tease and a Title key; the 30 and 7 are fixed text
        /// inside the key, not a parameter, so another duration would need its own pair of getters.
        /// </summary>
        public static string subscriptionDays30Tease
        {
            get { return Get("subscriptionDays30Tease"); }
        }
        public static string subscriptionDays30Title
        {
            get { return Get("subscriptionDays30Title"); }
        }
        public static string subscriptionDays7Tease
        {
            get { return Get("subscriptionDays7Tease"); }
        }
        public static string subscriptionDays7Title
        {
            get { return Get("subscriptionDays7Title"); }
        }
        public static string trainingSpeedBoosterDescription
        {
            get { return Get("trainingSpeedBoosterDescription"); }
        }
        public static string trainingSpeedBoosterItemDescription
        {
            get { return Get("trainingSpeedBoosterItemDescription"); }
        }
        public static string trainingSpeedBoosterItemTitle
        {
            get { return Get("trainingSpeedBoosterItemTitle"); }
        }
        public static string trainingSpeedBoosterTitle
        {
            get { return Get("trainingSpeedBoosterTitle"); }
        }
        /// <summary>
        /// Troop attack, defense and health each come in two four-getter sets: the plain booster
        /// and a Debuff variant whose keys insert Debuff before Booster, for example
        /// troopAttackDebuffBoosterTitle beside troopAttackBoosterTitle.
        /// </summary>
        public static string troopAttackBoosterDescription
        {
            get { return Get("troopAttackBoosterDescription"); }
        }
        public static string troopAttackBoosterItemDescription
        {
            get { return Get("troopAttackBoosterItemDescription"); }
        }
        public static string troopAttackBoosterItemTitle
        {
            get { return Get("troopAttackBoosterItemTitle"); }
        }
        public static string troopAttackBoosterTitle
        {
            get { return Get("troopAttackBoosterTitle"); }
        }
        /// <summary>
        /// The Debuff keys are separate from the plain troop attack keys above, so editing one
        /// set's literals leaves the other set's lookups unchanged.
        /// </summary>
        public static string troopAttackDebuffBoosterDescription
        {
            get { return Get("troopAttackDebuffBoosterDescription"); }
        }
        public static string troopAttackDebuffBoosterItemDescription
        {
            get { return Get("troopAttackDebuffBoosterItemDescription"); }
        }
        public static string troopAttackDebuffBoosterItemTitle
        {
            get { return Get("troopAttackDebuffBoosterItemTitle"); }
        }
        public static string troopAttackDebuffBoosterTitle
        {
            get { return Get("troopAttackDebuffBoosterTitle"); }
        }
        public static string troopDefenseBoosterDescription
        {
            get { return Get("troopDefenseBoosterDescription"); }
        }
        public static string troopDefenseBoosterItemDescription
        {
            get { return Get("troopDefenseBoosterItemDescription"); }
        }
        public static string troopDefenseBoosterItemTitle
        {
            get { return Get("troopDefenseBoosterItemTitle"); }
        }
        public static string troopDefenseBoosterTitle
        {
            get { return Get("troopDefenseBoosterTitle"); }
        }
        public static string troopDefenseDebuffBoosterDescription
        {
            get { return Get("troopDefenseDebuffBoosterDescription"); }
        }
        public static string troopDefenseDebuffBoosterItemDescription
        {
            get { return Get("troopDefenseDebuffBoosterItemDescription"); }
        }
        public static string troopDefenseDebuffBoosterItemTitle
        {
            get { return Get("troopDefenseDebuffBoosterItemTitle"); }
        }
        public static string troopDefenseDebuffBoosterTitle
        {
            get { return Get("troopDefenseDebuffBoosterTitle"); }
        }
        public static string troopHealthBoosterDescription
        {
            get { return Get("troopHealthBoosterDescription"); }
        }
        public static string troopHealthBoosterItemDescription
        {
            get { return Get("troopHealthBoosterItemDescription"); }
        }
        public static string troopHealthBoosterItemTitle
        {
            get { return Get("troopHealthBoosterItemTitle"); }
        }
        public static string troopHealthBoosterTitle
        {
            get { return Get("troopHealthBoosterTitle"); }
        }
        public static string troopHealthDebuffBoosterDescription
        {
            get { return Get("troopHealthDebuffBoosterDescription"); }
        }
        public static string troopHealthDebuffBoosterItemDescription
        {
            get { return Get("troopHealthDebuffBoosterItemDescription"); }
        }
        public static string troopHealthDebuffBoosterItemTitle
        {
            get { return Get("troopHealthDebuffBoosterItemTitle"); }
        }
        public static string troopHealthDebuffBoosterTitle
        {
            get { return Get("troopHealthDebuffBoosterTitle"); }
        }
        /// <summary>
        /// Upkeep reduction is the last four-getter booster set before the vip keys.
        /// </summary>
        public static string upkeepReductionBoosterDescription
        {
            get { return Get("upkeepReductionBoosterDescription"); }
        }
        public static string upkeepReductionBoosterItemDescription
        {
            get { return Get("upkeepReductionBoosterItemDescription"); }
        }
        public static string upkeepReductionBoosterItemTitle
        {
            get { return Get("upkeepReductionBoosterItemTitle"); }
        }
        public static string upkeepReductionBoosterTitle
        {
            get { return Get("upkeepReductionBoosterTitle"); }
        }
        /// <summary>
        /// The vip keys form two groups, Points and Time; each group has a Dialog pair and an Item
        /// pair of Description and Title, giving four getters per group.
        /// </summary>
        public static string vipPointsDialogDescription
        {
            get { return Get("vipPointsDialogDescription"); }
        }
        public static string vipPointsDialogTitle
        {
            get { return Get("vipPointsDialogTitle"); }
        }
        public static string vipPointsItemDescription
        {
            get { return Get("vipPointsItemDescription"); }
        }
        public static string vipPointsItemTitle
        {
            get { return Get("vipPointsItemTitle"); }
        }
        /// <summary>
        /// The Time group mirrors the Points group key for key, with Time in place of Points.
        /// </summary>
        public static string vipTimeDialogDescription
        {
            get { return Get("vipTimeDialogDescription"); }
        }
        public static string vipTimeDialogTitle
        {
            get { return Get("vipTimeDialogTitle"); }
        }
        public static string vipTimeItemDescription
        {
            get { return Get("vipTimeItemDescription"); }
        }
        public static string vipTimeItemTitle
        {
            get { return Get("vipTimeItemTitle"); }
        }
        /// <summary>
        /// Wood production closes the list with the standard four booster getters; like every
        /// property here, each read calls Get again with its literal.
        /// </summary>
        public static string woodProductionBoosterDescription
        {
            get { return Get("woodProductionBoosterDescription"); }
        }
        public static string woodProductionBoosterItemDescription
        {
            get { return Get("woodProductionBoosterItemDescription"); }
        }
        public static string woodProductionBoosterItemTitle
        {
            get { return Get("woodProductionBoosterItemTitle"); }
        }
        public static string woodProductionBoosterTitle
        {
            get { return Get("woodProductionBoosterTitle"); }
        }
    }
}
