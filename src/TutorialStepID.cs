/// <summary>
/// String identifiers for tutorial progress, split into a Group class and a Step class. Each value
/// is its constant's name in lower case, such as INTRO_3B giving intro_3b. Every Group value also
/// appears in Step with identical text, so a string alone does not tell a group from a step of the
/// same name. Groups are not a contiguous series: FARM_1 and FARM_3 are groups while FARM_2 and
/// FARM_4 exist only as steps, and ITEMS_1 and ITEMS_8 are the only item groups among nine item
/// steps. As const values, they are copied into callers at compile time.
/// </summary>
public static class TutorialStepID
{
    public static class Group
    {
        public const string INTRO_1 = "intro_1";
        public const string REWARDS = "rewards";
        public const string CHEST = "chest";
        public const string SUMMON_1 = "summon_1";
        public const string NEW_UNIT = "new_unit";
        public const string UPGRADE_1 = "upgrade_1";
        public const string FARM_1 = "farm_1";
        public const string FARM_3 = "farm_3";
        public const string ARENA_1 = "arena_1";
        public const string ARENA_2 = "arena_2";
        public const string ARENA_3 = "arena_3";
        public const string ITEMS_1 = "items_1";
        public const string ITEMS_8 = "items_8";
        public const string ITEM_UPGRADES_1 = "item_upgrades_1";
    }

    public static class Step
    {
        public const string INTRO_1 = "intro_1";
        public const string INTRO_2 = "intro_2";
        public const string INTRO_3 = "intro_3";
        public const string INTRO_3B = "intro_3b";
        public const string INTRO_3C = "intro_3c";
        public const string INTRO_4 = "intro_4";
        public const string REWARDS = "rewards";
        public const string CHEST = "chest";
        public const string SUMMON_1 = "summon_1";
        public const string SUMMON_2 = "summon_2";
        public const string NEW_UNIT = "new_unit";
        public const string NEW_UNIT_2 = "new_unit_2";
        public const string NEW_UNIT_3 = "new_unit_3";
        public const string NEW_UNIT_4 = "new_unit_4";
        public const string UPGRADE_1 = "upgrade_1";
        public const string UPGRADE_2 = "upgrade_2";
        public const string UPGRADE_3 = "upgrade_3";
        public const string FARM_1 = "farm_1";
        public const string FARM_2 = "farm_2";
        public const string FARM_3 = "farm_3";
        public const string FARM_4 = "farm_4";
        public const string ARENA_1 = "arena_1";
        public const string ARENA_2 = "arena_2";
        public const string ARENA_3 = "arena_3";
        public const string ITEMS_1 = "items_1";
        public const string ITEMS_2 = "items_2";
        public const string ITEMS_3 = "items_3";
        public const string ITEMS_4 = "items_4";
        public const string ITEMS_5 = "items_5";
        public const string ITEMS_6 = "items_6";
        public const string ITEMS_7 = "items_7";
        public const string ITEMS_8 = "items_8";
        public const string ITEMS_9 = "items_9";
        public const string ITEM_UPGRADES_1 = "item_upgrades_1";
        public const string ITEM_UPGRADES_2 = "item_upgrades_2";
        public const string ITEM_UPGRADES_3 = "item_upgrades_3";
        public const string ITEM_UPGRADES_4 = "item_upgrades_4";
        public const string ITEM_UPGRADES_5 = "item_upgrades_5";
        public const string ITEM_UPGRADES_6 = "item_upgrades_6";
        public const string ITEM_UPGRADES_7 = "item_upgrades_7";
        public const string ITEM_UPGRADES_8 = "item_upgrades_8";
    }
}
