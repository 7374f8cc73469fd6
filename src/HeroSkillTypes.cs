/*
 * Defines the catalogue of hero skills: an enum of skill IDs, a static table giving each ID its
 * rank, group, kind, localized name and tooltip, and a helper that totals a hero's current bonus
 * for one group. The enum's integer values are the IDs passed to the hero handler, and Group ties
 * the rank 1, 2 and 3 versions of one skill together. GetBonusValue walks the whole table on each
 * call and reads Game.Instance.HeroHandler and its Hero, so both must already exist when it runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using I2.Loc;

public class HeroSkillTypes
{
    /// <summary>
    /// Skill IDs; the integer values are what GetBonusValue passes as the skill ID to
    /// HeroHandler.GetSkillReward and Hero.GetSkillCurrentLevel, so renumbering a member changes
    /// which skill is queried. Every member has a matching entry in HeroSkillDetails.
    /// </summary>
    public enum Type
    {
        /// <summary>
        /// Placeholder with its own table entry: Group 0, empty name and details, and no
        /// BonusEquivalent.
        /// </summary>
        None = 0,
        Food_Production_1 = 1,
        Troop_Attack_1 = 2,
        Construction_1 = 3,
        Research_1 = 4,
        Troop_Training_1 = 5,
        Wood_Production_1 = 6,
        Stone_Production_1 = 7,
        Iron_Production_1 = 8,
        Silver_Production_1 = 9,
        Ranged_Attack_1 = 10,
        Siege_Attack_1 = 11,
        Cavalry_Attack_1 = 12,
        Infantry_Attack_1 = 13,
        Gather_1 = 14,
        Trap_Building_1 = 15,
        Troop_Health_1 = 16,
        Troop_Defense_1 = 17,
        Trap_Attack_1 = 18,

        /// <summary>
        /// Rank 2 block. Its order differs from the rank 1 block, so there is no fixed offset
        /// between ranks: Food_Production goes from 1 to 19 (+18) but Wood_Production goes from 6
        /// to 20 (+14). Pair ranks through the Group field in HeroSkillDetails instead.
        /// </summary>
        Food_Production_2 = 19,
        Wood_Production_2 = 20,
        Iron_Production_2 = 21,
        Silver_Production_2 = 22,
        Stone_Production_2 = 23,
        Construction_2 = 24,
        Research_2 = 25,
        Trap_Building_2 = 26,
        Trap_Attack_2 = 27,
        Gather_2 = 28,
        Infantry_Attack_2 = 29,
        Cavalry_Attack_2 = 30,
        Ranged_Attack_2 = 31,
        Siege_Attack_2 = 32,
        Troop_Training_2 = 33,
        Troop_Defense_2 = 34,
        Troop_Health_2 = 35,

        /// <summary>
        /// Rank 3 exists only for the five resource production skills, which therefore share Groups
        /// 1, 6, 7, 8 and 9 across three ranks.
        /// </summary>
        Iron_Production_3 = 36,
        Food_Production_3 = 37,
        Wood_Production_3 = 38,
        Stone_Production_3 = 39,
        Silver_Production_3 = 40,

        /// <summary>
        /// These carry no rank suffix; their table entries are Rank 1, each with a Group of its own
        /// (19 to 21).
        /// </summary>
        Infantry_Defense = 41,
        Cavalry_Defense = 42,
        Ranged_Defense = 43,
        Resource_Production = 44,
        Troop_Load = 45,
        /// <summary>
        /// Although numbered after the later rank 1 additions, this is the rank 2 form of
        /// Troop_Attack_1 and shares Group 2 with it in the table.
        /// </summary>
        Troop_Attack_2 = 46,

        March_Speed = 47,

        Monster_March_Speed = 48,
        Resource_Capacity = 49,
        Enemy_Health_Debuff = 50,
        Enemy_Defense_Debuff = 51,
        Enemy_Attack_Debuff = 52,

        Infantry_Health = 53,
        Cavalry_Health = 54,
        Ranged_Health = 55,
        Rally_Troop_Attack = 56,
        /// <summary>
        /// Highest ID. A new member also needs an entry in HeroSkillDetails: GetBonusValue only
        /// iterates the table, so a member without an entry is never counted, and indexing the
        /// table with it throws KeyNotFoundException.
        /// </summary>
        Rally_March_Speed_Debuff = 57

    }

    /// <summary>
    /// Static description of one skill, stored by value in HeroSkillDetails; because it is a
    /// struct, reading an entry yields a copy, and changing that copy leaves the table unchanged.
    /// </summary>
    public struct HeroSkillDetail
    {
        /// <summary>
        /// 1, 2 or 3 in the table and 0 only for None; higher ranks reuse the Group of their rank 1
        /// skill.
        /// </summary>
        public byte Rank;
        /// <summary>
        /// Links all ranks of the same skill; GetBonusValue sums rewards over every entry with a
        /// given Group, so Group 8 gathers Iron_Production_1, _2 and _3.
        /// </summary>
        public byte Group;
        /// <summary>
        /// Takes 0, 1 or 99 in the table: 0 on production, construction, research, training and
        /// resource entries, 1 on troop, gathering, load, march and debuff entries, and 99 on the
        /// trap entries and None. Nothing in this file reads it.
        /// </summary>
        public byte Kind;
        /// <summary>
        /// Localized text read from ScriptLocalization properties while the table is built.
        /// </summary>
        public string Name;
        /// <summary>
        /// Tooltip text fetched by key through ScriptLocalization.Get, with the same extra
        /// arguments for every entry; like Name, it is resolved once and stored.
        /// </summary>
        public string Details;
        /// <summary>
        /// Set on rank 1 entries, null on every rank 2 and rank 3 entry and on None; no value
        /// appears twice in the table. Nothing in this file reads it.
        /// </summary>
        public int? BonusEquivalent;
    }

    /// <summary>
    /// Built once when the class is first initialized, so every Name and Details string is the
    /// localized text current at that moment and this code never refreshes it. The initializer adds
    /// each key once; a repeated key would make Dictionary.Add throw, surfacing as a
    /// TypeInitializationException on first use of the class. The field is public and not readonly,
    /// so other code can replace or edit the table.
    /// </summary>
    public static Dictionary<Type, HeroSkillDetail> HeroSkillDetails = new Dictionary<Type, HeroSkillDetail>()
    {
        {Type.None, new HeroSkillDetail(){Rank = 0, Group = 0, Kind = 99, Name =  string.Empty, Details = string.Empty}},

        {Type.Food_Production_1, new HeroSkillDetail(){Rank = 1, Group = 1, Kind = 0, BonusEquivalent = 4, Name = ScriptLocalization.HeroSkillFoodProduction, Details = ScriptLocalization.Get("HeroSkillFoodProductionToolTip", true, 40) }}, //Food Production
        {Type.Troop_Attack_1, new HeroSkillDetail(){Rank = 1, Group = 2, Kind = 1, BonusEquivalent = 13, Name = ScriptLocalization.HeroSkillTroopAttack, Details = ScriptLocalization.Get("HeroSkillTroopAttackToolTip", true, 40) }}, //Attack
        {Type.Construction_1, new HeroSkillDetail(){Rank = 1, Group = 3, Kind = 0, BonusEquivalent = 3, Name = ScriptLocalization.HeroSkillConstruction, Details = ScriptLocalization.Get("HeroSkillConstructionToolTip", true, 40)}},//Construction
        {Type.Research_1, new HeroSkillDetail(){Rank = 1, Group = 4, Kind = 0, BonusEquivalent = 2, Name = ScriptLocalization.HeroSkillResearch, Details = ScriptLocalization.Get("HeroSkillResearchToolTip", true, 40)}},//Research
        {Type.Troop_Training_1, new HeroSkillDetail(){Rank = 1, Group = 5, Kind = 0, BonusEquivalent = 1, Name = ScriptLocalization.HeroSkillTroopTraining, Details = ScriptLocalization.Get("HeroSkillTroopTrainingToolTip", true, 40)}},//Training
        {Type.Wood_Production_1, new HeroSkillDetail(){Rank = 1, Group = 6, Kind = 0, BonusEquivalent = 7, Name = ScriptLocalization.HeroSkillWoodProduction, Details = ScriptLocalization.Get("HeroSkillWoodProductionToolTip", true, 40)}},//Wood Production
        {Type.Stone_Production_1, new HeroSkillDetail(){Rank = 1, Group = 7, Kind = 0, BonusEquivalent = 5, Name = ScriptLocalization.HeroSkillStoneProduction, Details = ScriptLocalization.Get("HeroSkillStoneProductionToolTip", true, 40)}},//Stone Production
        {Type.Iron_Production_1, new HeroSkillDetail(){Rank = 1, Group = 8, Kind = 0, BonusEquivalent = 6, Name = ScriptLocalization.HeroSkillIronProduction, Details = ScriptLocalization.Get("HeroSkillIronProductionToolTip", true, 40)}},//Iron Production
        {Type.Silver_Production_1, new HeroSkillDetail(){Rank = 1, Group = 9, Kind = 0, BonusEquivalent = 12, Name = ScriptLocalization.HeroSkillSilverProduction, Details = ScriptLocalization.Get("HeroSkillSilverProductionToolTip", true, 40)}},//Silver Production
        {Type.Ranged_Attack_1, new HeroSkillDetail(){Rank = 1, Group = 10, Kind = 1, BonusEquivalent = 16,Name = ScriptLocalization.HeroSkillRangedAttack, Details = ScriptLocalization.Get("HeroSkillRangedAttackToolTip", true, 40)}},//Ranged Attack
        {Type.Siege_Attack_1, new HeroSkillDetail(){Rank = 1, Group = 11, Kind = 1, BonusEquivalent = 17, Name = ScriptLocalization.HeroSkillSiegeAttack, Details = ScriptLocalization.Get("HeroSkillSiegeAttackToolTip", true, 40)}},//Siege Attack
        {Type.Cavalry_Attack_1, new HeroSkillDetail(){Rank = 1, Group = 12, Kind = 1, BonusEquivalent = 18, Name = ScriptLocalization.HeroSkillCavalryAttack, Details = ScriptLocalization.Get("HeroSkillCavalryAttackToolTip", true, 40)}},//Cavalry Attack
        {Type.Infantry_Attack_1, new HeroSkillDetail(){Rank = 1, Group = 13, Kind = 1, BonusEquivalent = 19,Name = ScriptLocalization.HeroSkillInfantryAttack, Details = ScriptLocalization.Get("HeroSkillInfantryAttackToolTip", true, 40)}},//Infantry Attack
        {Type.Gather_1, new HeroSkillDetail(){Rank = 1, Group = 14, Kind = 1, BonusEquivalent = 10, Name = ScriptLocalization.HeroSkillGathering, Details = ScriptLocalization.Get("HeroSkillGatheringToolTip", true, 40)}},//Gathering
        {Type.Trap_Building_1, new HeroSkillDetail(){Rank = 1, Group = 15, Kind = 99, BonusEquivalent = 20, Name = ScriptLocalization.HeroSkillTrapBuilding , Details = ScriptLocalization.Get("HeroSkillTrapBuildingToolTip", true, 40)}},//Trap Building
        {Type.Troop_Health_1, new HeroSkillDetail(){Rank = 1, Group = 16, Kind = 1, BonusEquivalent = 14, Name = ScriptLocalization.HeroSkillTroopHealth, Details = ScriptLocalization.Get("HeroSkillTroopHealthToolTip", true, 40)}},//Troop Health
        {Type.Troop_Defense_1, new HeroSkillDetail(){Rank = 1, Group = 17, Kind = 1, BonusEquivalent = 15, Name = ScriptLocalization.HeroSkillTroopDefense, Details = ScriptLocalization.Get("HeroSkillTroopDefenseToolTip", true, 40)}},//Troop Defense
        {Type.Trap_Attack_1, new HeroSkillDetail(){Rank = 1, Group = 18, Kind = 99, BonusEquivalent = 21, Name = ScriptLocalization.HeroSkillTrapAttack, Details = ScriptLocalization.Get("HeroSkillTrapAttackToolTip", true, 40)}},//Trap Attack

        {Type.Food_Production_2, new HeroSkillDetail(){Rank = 2, Group = 1, Kind = 0,BonusEquivalent = null, Name = ScriptLocalization.HeroSkillFoodProduction2, Details = ScriptLocalization.Get("HeroSkillFoodProduction2ToolTip", true, 40)}},//Food Production
        {Type.Wood_Production_2, new HeroSkillDetail(){Rank = 2, Group =6, Kind = 0, BonusEquivalent = null, Name = ScriptLocalization.HeroSkillWoodProduction2, Details = ScriptLocalization.Get("HeroSkillWoodProduction2ToolTip", true, 40)}},//Wood Production
        {Type.Iron_Production_2, new HeroSkillDetail(){Rank = 2, Group = 8, Kind = 0, BonusEquivalent = null, Name = ScriptLocalization.HeroSkillIronProduction2, Details = ScriptLocalization.Get("HeroSkillIronProduction2ToolTip", true, 40)}},//Iron Production
        {Type.Silver_Production_2, new HeroSkillDetail(){Rank = 2, Group = 9, Kind = 0,BonusEquivalent = null, Name = ScriptLocalization.HeroSkillSilverProduction2, Details = ScriptLocalization.Get("HeroSkillSilverProduction2ToolTip", true, 40)}},//Silver Production
        {Type.Stone_Production_2, new HeroSkillDetail(){Rank = 2, Group = 7, Kind = 0, BonusEquivalent = null, Name = ScriptLocalization.HeroSkillStoneProduction2, Details = ScriptLocalization.Get("HeroSkillStoneProduction2ToolTip", true, 40)}},//Stone Production
        {Type.Construction_2, new HeroSkillDetail(){Rank = 2, Group = 3, Kind = 0, BonusEquivalent = null, Name = ScriptLocalization.HeroSkillConstruction2, Details = ScriptLocalization.Get("HeroSkillConstruction2ToolTip", true, 40)}},//Construction
        {Type.Research_2, new HeroSkillDetail(){Rank = 2, Group = 4, Kind = 0, BonusEquivalent = null, Name = ScriptLocalization.HeroSkillResearch2, Details = ScriptLocalization.Get("HeroSkillResearch2ToolTip", true, 40)}},//Research
        {Type.Trap_Building_2, new HeroSkillDetail(){Rank = 2, Group = 15, Kind = 99, BonusEquivalent = null, Name = ScriptLocalization.HeroSkillTrapBuilding2 , Details = ScriptLocalization.Get("HeroSkillTrapBuilding2ToolTip", true, 40)}},//Trap Building 
        {Type.Trap_Attack_2, new HeroSkillDetail(){Rank = 2, Group = 18, Kind = 99, BonusEquivalent = null, Name = ScriptLocalization.HeroSkillTrapAttack2, Details = ScriptLocalization.Get("HeroSkillTrapAttack2ToolTip", true, 40)}},//Trap Attack
        {Type.Gather_2, new HeroSkillDetail(){Rank = 2, Group = 14, Kind = 1, BonusEquivalent = null, Name = ScriptLocalization.HeroSkillGathering2, Details = ScriptLocalization.Get("HeroSkillGathering2ToolTip", true, 40)}},//Gathering
        {Type.Infantry_Attack_2, new HeroSkillDetail(){Rank = 2, Group = 13, Kind = 1, BonusEquivalent = null,Name = ScriptLocalization.HeroSkillInfantryAttack2, Details = ScriptLocalization.Get("HeroSkillInfantryAttack2ToolTip", true, 40)}},//Infantry Attack
        {Type.Cavalry_Attack_2, new HeroSkillDetail(){Rank = 2, Group = 12, Kind = 1, BonusEquivalent = null, Name = ScriptLocalization.HeroSkillCavalryAttack2, Details = ScriptLocalization.Get("HeroSkillCavalryAttack2ToolTip", true, 40)}},//Cavalry Attack
        {Type.Ranged_Attack_2, new HeroSkillDetail(){Rank = 2, Group = 10, Kind = 1, BonusEquivalent = null, Name = ScriptLocalization.HeroSkillRangedAttack2, Details = ScriptLocalization.Get("HeroSkillRangedAttack2ToolTip", true, 40)}},//Ranged Attack
        {Type.Siege_Attack_2, new HeroSkillDetail(){Rank = 2, Group = 11, Kind = 1, BonusEquivalent = null, Name = ScriptLocalization.HeroSkillSiegeAttack2, Details = ScriptLocalization.Get("HeroSkillSiegeAttack2ToolTip", true, 40)}},//Siege Attack
        {Type.Troop_Training_2, new HeroSkillDetail(){Rank = 2, Group = 5, Kind = 0, BonusEquivalent = null, Name = ScriptLocalization.HeroSkillTroopTraining2, Details = ScriptLocalization.Get("HeroSkillTroopTraining2ToolTip", true, 40)}},//Training
        {Type.Troop_Defense_2, new HeroSkillDetail(){Rank = 2, Group = 17, Kind = 1, BonusEquivalent = null, Name = ScriptLocalization.HeroSkillTroopDefense2, Details = ScriptLocalization.Get("HeroSkillTroopDefense2ToolTip", true, 40)}},//Troop Defense
        {Type.Troop_Health_2, new HeroSkillDetail(){Rank = 2, Group = 16, Kind = 1, BonusEquivalent = null, Name = ScriptLocalization.HeroSkillTroopHealth2, Details = ScriptLocalization.Get("HeroSkillTroopHealth2ToolTip", true, 40)}},//Troop Health

        {Type.Iron_Production_3, new HeroSkillDetail(){Rank = 3, Group = 8, Kind = 0, BonusEquivalent = null, Name = ScriptLocalization.HeroSkillIronProduction3, Details = ScriptLocalization.Get("HeroSkillIronProduction3ToolTip", true, 40)}},//Iron Production
        {Type.Food_Production_3, new HeroSkillDetail(){Rank = 3, Group = 1, Kind = 0, BonusEquivalent = null, Name = ScriptLocalization.HeroSkillFoodProduction3, Details = ScriptLocalization.Get("HeroSkillFoodProduction3ToolTip", true, 40)}},//Food Production
        {Type.Wood_Production_3, new HeroSkillDetail(){Rank = 3, Group = 6, Kind = 0,BonusEquivalent = null, Name = ScriptLocalization.HeroSkillWoodProduction3, Details = ScriptLocalization.Get("HeroSkillWoodProduction3ToolTip", true, 40)}},//Wood Production
        {Type.Stone_Production_3, new HeroSkillDetail(){Rank = 3, Group = 7, Kind = 0, BonusEquivalent = null, Name = ScriptLocalization.HeroSkillStoneProduction3, Details = ScriptLocalization.Get("HeroSkillStoneProduction3ToolTip", true, 40)}},//Stone Production
        {Type.Silver_Production_3, new HeroSkillDetail(){Rank = 3, Group = 9, Kind = 0, BonusEquivalent = null, Name = ScriptLocalization.HeroSkillSilverProduction3, Details = ScriptLocalization.Get("HeroSkillSilverProduction3ToolTip", true, 40)}},//Silver Production

        {Type.Infantry_Defense, new HeroSkillDetail(){Rank = 1, Group = 19, Kind = 1, BonusEquivalent = 25, Name = ScriptLocalization.HeroSkillInfantryDefense, Details = ScriptLocalization.Get("HeroSkillInfantryDefenseToolTip", true, 40)}},//Infantry Defense
        {Type.Cavalry_Defense, new HeroSkillDetail(){Rank = 1, Group = 20, Kind = 1, BonusEquivalent = 24, Name = ScriptLocalization.HeroSkillCavalryDefense, Details = ScriptLocalization.Get("HeroSkillCavalryDefenseToolTip", true, 40)}},//Cavalry Defense
        {Type.Ranged_Defense, new HeroSkillDetail(){Rank = 1, Group = 21, Kind = 1, BonusEquivalent = 22, Name = ScriptLocalization.HeroSkillRangedDefense, Details = ScriptLocalization.Get("HeroSkillRangedDefenseToolTip", true, 40)}},//Ranged Defense

        {Type.Resource_Production, new HeroSkillDetail(){Rank = 1, Group = 22, Kind = 0, BonusEquivalent = 35, Name = ScriptLocalization.HeroSkillAllResources, Details = ScriptLocalization.Get("HeroSkillAllResourcesToolTip", true, 40)}},
        {Type.Troop_Load, new HeroSkillDetail(){Rank = 1, Group = 23, Kind = 1, BonusEquivalent = 8, Name = ScriptLocalization.ResearchTroopLoad, Details = ScriptLocalization.Get("HeroSkillTroopLoadToolTip", true, 40)}},
        {Type.Troop_Attack_2, new HeroSkillDetail(){Rank = 2, Group = 2, Kind = 1, BonusEquivalent = null, Name = ScriptLocalization.HeroSkillTroopAttack2, Details = ScriptLocalization.Get("HeroSkillTroopAttack2ToolTip", true, 40)}}, //Attack

        {Type.March_Speed, new HeroSkillDetail(){Rank = 1, Group = 24, Kind = 1, BonusEquivalent = 9, Name = ScriptLocalization.HeroSkillMarchSpeed, Details = ScriptLocalization.Get("HeroSkillMarchSpeedToolTip", true, 40) }},

        {Type.Monster_March_Speed, new HeroSkillDetail(){Rank = 1, Group = 25, Kind = 1, BonusEquivalent = 31, Name = ScriptLocalization.HeroSkillMonsterMarchSpeed, Details = ScriptLocalization.Get("HeroSkillMonsterMarchSpeedToolTip", true, 40)}},
        {Type.Resource_Capacity, new HeroSkillDetail(){Rank = 1, Group = 26, Kind = 0, BonusEquivalent = 36, Name = ScriptLocalization.HeroSkillResourceCapacity, Details = ScriptLocalization.Get("HeroSkillResourceCapacityToolTip", true, 40)}},
        {Type.Enemy_Health_Debuff, new HeroSkillDetail(){Rank = 1, Group = 27, Kind = 1, BonusEquivalent = 33, Name = ScriptLocalization.ResearchTroopHealthDebuff, Details = ScriptLocalization.Get("HeroSkillTroopHealthDebuffToolTip", true, 40)}},
        {Type.Enemy_Defense_Debuff, new HeroSkillDetail(){Rank = 1, Group = 28, Kind = 1, BonusEquivalent = 32, Name = ScriptLocalization.HeroSkillTroopDefenseDebuff, Details = ScriptLocalization.Get("HeroSkillTroopDefenseDebuffToolTip", true, 40)}},
        {Type.Enemy_Attack_Debuff, new HeroSkillDetail(){Rank = 1, Group = 29, Kind = 1, BonusEquivalent = 34, Name = ScriptLocalization.HeroSkillTroopAttackDebuff, Details = ScriptLocalization.Get("HeroSkillTroopAttackDebuffToolTip", true, 40)}},

        {Type.Infantry_Health, new HeroSkillDetail(){Rank = 1, Group = 30, Kind = 1, BonusEquivalent = 37, Name = ScriptLocalization.HeroSkillInfantryHealth, Details = ScriptLocalization.Get("HeroSkillInfantryHealthToolTip", true, 40)}},
        {Type.Cavalry_Health, new HeroSkillDetail(){Rank = 1, Group = 31, Kind = 1, BonusEquivalent = 38, Name = ScriptLocalization.HeroSkillCavalryHealth, Details = ScriptLocalization.Get("HeroSkillCavalryHealthToolTip", true, 40)}},
        {Type.Ranged_Health, new HeroSkillDetail(){Rank = 1, Group = 32, Kind = 1, BonusEquivalent = 39, Name = ScriptLocalization.HeroSkillRangedHealth, Details = ScriptLocalization.Get("HeroSkillRangedHealthToolTip", true, 40)}},

        {Type.Rally_Troop_Attack, new HeroSkillDetail(){Rank = 1, Group = 33, Kind = 1, BonusEquivalent = 40, Name = ScriptLocalization.HeroSkillRallyTroopAttack, Details = ScriptLocalization.Get("HeroSkillRallyTroopAttackTooltip", true, 40)}},
        {Type.Rally_March_Speed_Debuff, new HeroSkillDetail(){Rank = 1, Group = 34, Kind = 1, BonusEquivalent = 41, Name = ScriptLocalization.HeroSkillRallyMarchSpeedDebuff, Details = ScriptLocalization.Get("HeroSkillRallyMarchSpeedDebuffTooltip", true, 40)}}
    };



    /// <summary>
    /// Returns a hero's total current bonus for one skill group: the rewards of every table entry
    /// in that group at the hero's current levels, plus the all-resources skill for the five
    /// resource production groups, truncated to int. It copies and scans the whole table on each
    /// call.
    /// </summary>
    public static int GetBonusValue(byte HeroSkillGroup)
    {
        // For each entry whose Group matches, the enum value is cast to int and used both to read
        // the hero's current level of that skill and to ask for the reward at that level; the
        // rewards are summed. A group with no entries sums to 0, and Group 0 matches only None, so
        // ID 0 is still queried.
        float value = HeroSkillDetails.ToList().Where(x => x.Value.Group == (byte)HeroSkillGroup).ToList().Sum(y => Game.Instance.HeroHandler.GetSkillReward((int)y.Key, Game.Instance.HeroHandler.Hero.GetSkillCurrentLevel((int)y.Key)));
        // Groups 1, 6, 7, 8 and 9 are Food, Wood, Stone, Iron and Silver production in the table.
        // Resource_Production sits in Group 22, so the filter above never picks it up for these
        // groups and its reward is added here exactly once; asking for Group 22 itself returns
        // only that skill's reward without this extra.
        if (new int[] {
                1, 6, 7,
            8, 9
        }.Contains(HeroSkillGroup))
            value += Game.Instance.HeroHandler.GetSkillReward((int)Type.Resource_Production, Game.Instance.HeroHandler.Hero.GetSkillCurrentLevel((int)Type.Resource_Production));

        // The sum is held as a float and the cast drops the fraction: Wood rewards of 3, 2 and 0
        // in Group 6 plus a Resource_Production reward of 1.5 give 6.5, returned as 6.
        return (int)value;
    }

}
