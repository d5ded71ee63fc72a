/// <summary>
/// Maps each config-context component to a fixed integer index and pairs that index with a display
/// name and a runtime type. The constants, componentNames and componentTypes share one ordering, so
/// one index reads all three. For example, Cost = 6 gives componentNames[6] "Cost" and
/// componentTypes[6] typeof(CostComponent). TotalComponents equals the length of both arrays.
/// </summary>
public static class ConfigComponentsLookup {

    /// <summary>
    /// Indices run from 0 to 43 with no gaps. Inserting a component in the middle shifts every
    /// later index, so the constants and both arrays must change together; a new entry at 6 would
    /// push Cost to 7 and Hero from 38 to 39.
    /// </summary>
    public const int ArenaConfig = 0;
    public const int CampDataConfig = 1;
    public const int ChestDataConfig = 2;
    public const int Config = 3;
    public const int ConfigStationaryListener = 4;
    public const int ConfigStationaryRemovedListener = 5;
    public const int Cost = 6;
    public const int EnemyData = 7;
    public const int EnemySpawnCfg = 8;
    public const int AcademyLevelDataConfig = 9;
    public const int ElixirRewardConfig = 10;
    public const int HeroCurrencyRewardConfig = 11;
    public const int ItemRewardConfig = 12;
    public const int ProfileImageDataConfig = 13;
    public const int QuestConfig = 14;
    public const int GoldRewardConfig = 15;
    public const int AbilityConfig = 16;
    public const int Barrack = 17;
    public const int DropGoldConfig = 18;
    public const int RangedAttackConfig = 19;
    public const int Stationary = 20;
    public const int BuildingConfig = 21;
    public const int ChestChance = 22;
    public const int AttackConfig = 23;
    public const int HealthConfig = 24;
    public const int Info = 25;
    public const int MoveConfig = 26;
    public const int PhysicConfig = 27;
    public const int UnitConfig = 28;
    public const int UnitVfxConfig = 29;
    public const int UpgradeConfig = 30;
    public const int FactoryConfig = 31;
    public const int Farm = 32;
    public const int FarmTileCostConfig = 33;
    public const int ItemConfig = 34;
    public const int SummonCostConfig = 35;
    public const int Summoner = 36;
    public const int TreasureConfig = 37;
    public const int Hero = 38;
    public const int Id = 39;
    public const int LevelDataConfig = 40;
    public const int Prefab = 41;
    public const int TokenRewardConfig = 42;
    public const int TrophyRewardConfig = 43;

    /// <summary>
    /// Must stay one more than the highest index (43 here) and equal to the number of entries in
    /// componentNames and componentTypes.
    /// </summary>
    public const int TotalComponents = 44;

    /// <summary>
    /// Entries are the constant names, not the type names, so some differ from their types. Index 0
    /// "ArenaConfig" names ArenaConfigComponent, while index 10 "ElixirRewardConfig" names a type
    /// with no Component suffix.
    /// </summary>
    public static readonly string[] componentNames = {
        "ArenaConfig",
        "CampDataConfig",
        "ChestDataConfig",
        "Config",
        "ConfigStationaryListener",
        "ConfigStationaryRemovedListener",
        "Cost",
        "EnemyData",
        "EnemySpawnCfg",
        "AcademyLevelDataConfig",
        "ElixirRewardConfig",
        "HeroCurrencyRewardConfig",
        "ItemRewardConfig",
        "ProfileImageDataConfig",
        "QuestConfig",
        "GoldRewardConfig",
        "AbilityConfig",
        "Barrack",
        "DropGoldConfig",
        "RangedAttackConfig",
        "Stationary",
        "BuildingConfig",
        "ChestChance",
        "AttackConfig",
        "HealthConfig",
        "Info",
        "MoveConfig",
        "PhysicConfig",
        "UnitConfig",
        "UnitVfxConfig",
        "UpgradeConfig",
        "FactoryConfig",
        "Farm",
        "FarmTileCostConfig",
        "ItemConfig",
        "SummonCostConfig",
        "Summoner",
        "TreasureConfig",
        "Hero",
        "Id",
        "LevelDataConfig",
        "Prefab",
        "TokenRewardConfig",
        "TrophyRewardConfig"
    };

    /// <summary>
    /// Position alone links a type to its constant, whatever its namespace. For example, the
    /// unqualified GoldRewardConfigComponent at 15 sits between Game.Data.Export and BrataRen
    /// types, and Hero = 38 resolves to HeroComponent after the BrataRen entries.
    /// </summary>
    public static readonly System.Type[] componentTypes = {
        typeof(ArenaConfigComponent),
        typeof(CampDataConfigComponent),
        typeof(ChestDataConfigComponent),
        typeof(ConfigComponent),
        typeof(ConfigStationaryListenerComponent),
        typeof(ConfigStationaryRemovedListenerComponent),
        typeof(CostComponent),
        typeof(EnemyDataComponent),
        typeof(EnemySpawnCfgComponent),
        typeof(Game.Data.Export.AcademyLevelDataConfigComponent),
        typeof(Game.Data.Export.ElixirRewardConfig),
        typeof(Game.Data.Export.HeroCurrencyRewardConfigComponent),
        typeof(Game.Data.Export.ItemRewardConfig),
        typeof(Game.Data.Export.ProfileImageDataConfigComponent),
        typeof(Game.Data.Export.QuestConfigComponent),
        typeof(GoldRewardConfigComponent),
        typeof(BrataRen.RaidNation.Ability.AbilityConfigComponent),
        typeof(BrataRen.RaidNation.BarrackComponent),
        typeof(BrataRen.RaidNation.Battle.DropGoldConfig),
        typeof(BrataRen.RaidNation.Battle.RangedAttackConfig),
        typeof(BrataRen.RaidNation.Battle.StationaryComponent),
        typeof(BrataRen.RaidNation.BuildingConfigComponent),
        typeof(BrataRen.RaidNation.ChestChanceComponent),
        typeof(BrataRen.RaidNation.Data.AttackConfig),
        typeof(BrataRen.RaidNation.Data.HealthConfig),
        typeof(BrataRen.RaidNation.Data.InfoComponent),
        typeof(BrataRen.RaidNation.Data.MoveConfig),
        typeof(BrataRen.RaidNation.Data.PhysicConfig),
        typeof(BrataRen.RaidNation.Data.UnitConfigComponent),
        typeof(BrataRen.RaidNation.Data.UnitVfxConfig),
        typeof(BrataRen.RaidNation.Data.UpgradeConfig),
        typeof(BrataRen.RaidNation.FactoryConfig),
        typeof(BrataRen.RaidNation.FarmComponent),
        typeof(BrataRen.RaidNation.FarmTileCostConfigComponent),
        typeof(BrataRen.RaidNation.Features.Item.Components.ItemConfigComponent),
        typeof(BrataRen.RaidNation.SummonCostConfigComponent),
        typeof(BrataRen.RaidNation.SummonerComponent),
        typeof(BrataRen.RaidNation.TreasureConfigComponent),
        typeof(HeroComponent),
        typeof(IdComponent),
        typeof(LevelDataConfigComponent),
        typeof(PrefabComponent),
        typeof(TokenRewardConfigComponent),
        typeof(TrophyRewardConfig)
    };
}
