/// <summary>
/// Each constant is the slot index of one Player component, ordered by full type name.
/// componentNames and componentTypes list their entries in exactly this order.
/// </summary>
public static class PlayerComponentsLookup {

    /// <summary>
    /// AddUnitUpgradePointsCmd is 0 because its type name sorts ahead of every other full type
    /// name, including AutoBattleEnabledComponent since 'd' precedes 'u'.
    /// </summary>
    public const int AddUnitUpgradePointsCmd = 0;
    public const int AutoBattleEnabled = 1;
    public const int AutoBattleEnabledListener = 2;
    public const int AutoBattleEnabledRemovedListener = 3;
    public const int BattleKeyTimeListener = 4;
    /// <summary>
    /// Slots 5 through 10 belong to the six types under the BrataRen namespace, which sorts between
    /// BattleKeyTimeListenerComponent and CampListenerComponent.
    /// </summary>
    public const int CollectTreasure = 5;
    public const int CurrencyAdded = 6;
    /// <summary>
    /// Camp is 7 while CampListener is 11: the first type is
    /// BrataRen.RaidNation.Player.CampComponent, the second is in the global namespace and sorts
    /// after every BrataRen name.
    /// </summary>
    public const int Camp = 7;
    public const int PlayerInfo = 8;
    public const int SubmitTreasureCmd = 9;
    public const int TreasureReady = 10;
    public const int CampListener = 11;
    public const int Currency = 12;
    public const int CurrencyListener = 13;
    /// <summary>
    /// BattleKeyTime is 14, well after its listener at 4, because its type
    /// Game.Features.BattleKey.BattleKeyTime sorts under G, between CurrencyListenerComponent and
    /// ItemsComponent.
    /// </summary>
    public const int BattleKeyTime = 14;
    public const int Items = 15;
    public const int ItemsListener = 16;
    /// <summary>
    /// PlayerContext's playerDataEntity and isPlayerData read the group built on this slot.
    /// </summary>
    public const int PlayerData = 17;
    public const int PlayerInfoListener = 18;
    public const int PlayerLevel = 19;
    public const int PlayerLevelListener = 20;
    public const int PlayerStats = 21;
    public const int PlayerUnits = 22;
    public const int PlayerUnitsListener = 23;
    public const int SummonCmd = 24;
    public const int Treasure = 25;
    public const int TreasureListener = 26;
    public const int TreasureReadyListener = 27;
    public const int TreasureRemovedListener = 28;
    public const int UpgradeUnitCmd = 29;
    public const int XP = 30;
    /// <summary>
    /// The highest index, one below TotalComponents.
    /// </summary>
    public const int XPListener = 31;

    /// <summary>
    /// Must equal the length of both arrays below (32). PlayerContext sizes every entity's
    /// component array from it.
    /// </summary>
    public const int TotalComponents = 32;

    /// <summary>
    /// Short display names used by every Player matcher and by the context info; entry i must name
    /// slot i, e.g. entry 14 is "BattleKeyTime" and entry 4 is "BattleKeyTimeListener".
    /// </summary>
    public static readonly string[] componentNames = {
        "AddUnitUpgradePointsCmd",
        "AutoBattleEnabled",
        "AutoBattleEnabledListener",
        "AutoBattleEnabledRemovedListener",
        "BattleKeyTimeListener",
        "CollectTreasure",
        "CurrencyAdded",
        "Camp",
        "PlayerInfo",
        "SubmitTreasureCmd",
        "TreasureReady",
        "CampListener",
        "Currency",
        "CurrencyListener",
        "BattleKeyTime",
        "Items",
        "ItemsListener",
        "PlayerData",
        "PlayerInfoListener",
        "PlayerLevel",
        "PlayerLevelListener",
        "PlayerStats",
        "PlayerUnits",
        "PlayerUnitsListener",
        "SummonCmd",
        "Treasure",
        "TreasureListener",
        "TreasureReadyListener",
        "TreasureRemovedListener",
        "UpgradeUnitCmd",
        "XP",
        "XPListener"
    };

    /// <summary>
    /// Types from several namespaces share one index space; reordering here without changing
    /// the constants and names maps a component to the wrong slot.
    /// </summary>
    public static readonly System.Type[] componentTypes = {
        typeof(AddUnitUpgradePointsCmd),
        typeof(AutoBattleEnabledComponent),
        typeof(AutoBattleEnabledListenerComponent),
        typeof(AutoBattleEnabledRemovedListenerComponent),
        typeof(BattleKeyTimeListenerComponent),
        typeof(BrataRen.RaidNation.CollectTreasureComponent),
        typeof(BrataRen.RaidNation.Features.Currency.System.CurrencyAddedComponent),
        typeof(BrataRen.RaidNation.Player.CampComponent),
        typeof(BrataRen.RaidNation.Player.PlayerInfoComponent),
        typeof(BrataRen.RaidNation.SubmitTreasureCmdComponent),
        typeof(BrataRen.RaidNation.TreasureReadyComponent),
        typeof(CampListenerComponent),
        typeof(CurrencyComponent),
        typeof(CurrencyListenerComponent),
        typeof(Game.Features.BattleKey.BattleKeyTime),
        typeof(ItemsComponent),
        typeof(ItemsListenerComponent),
        typeof(PlayerDataComponent),
        typeof(PlayerInfoListenerComponent),
        typeof(PlayerLevelComponent),
        typeof(PlayerLevelListenerComponent),
        typeof(PlayerStatsComponent),
        typeof(PlayerUnitsComponent),
        typeof(PlayerUnitsListenerComponent),
        typeof(SummonCmd),
        typeof(TreasureComponent),
        typeof(TreasureListenerComponent),
        typeof(TreasureReadyListenerComponent),
        typeof(TreasureRemovedListenerComponent),
        typeof(UpgradeUnitCmd),
        typeof(XPComponent),
        typeof(XPListenerComponent)
    };
}
