/// <summary>
/// Holds one cached all-of matcher per Player component index, used to build groups on
/// PlayerContext. Each matcher selects entities that carry that single component.
/// </summary>
public sealed class PlayerMatcher {

    /// <summary>
    /// Null until AddUnitUpgradePointsCmd is first read; after that the same instance is returned
    /// on every read, so groups built from it share one matcher object.
    /// </summary>
    static Entitas.IMatcher<PlayerEntity> _matcherAddUnitUpgradePointsCmd;

    /// <summary>
    /// Selects entities holding slot 0, whose type in PlayerComponentsLookup.componentTypes is
    /// AddUnitUpgradePointsCmd, named without a Component suffix.
    /// </summary>
    public static Entitas.IMatcher<PlayerEntity> AddUnitUpgradePointsCmd {
        get {
            if (_matcherAddUnitUpgradePointsCmd == null) {
                // Matcher<PlayerEntity>.AllOf returns the interface; the cast to the concrete
                // Matcher is needed because componentNames can only be assigned there.
                var matcher = (Entitas.Matcher<PlayerEntity>)Entitas.Matcher<PlayerEntity>.AllOf(PlayerComponentsLookup.AddUnitUpgradePointsCmd);
                // With the Player names attached, the matcher prints component names rather than
                // bare slot numbers.
                matcher.componentNames = PlayerComponentsLookup.componentNames;
                _matcherAddUnitUpgradePointsCmd = matcher;
            }

            return _matcherAddUnitUpgradePointsCmd;
        }
    }

    /// <summary>
    /// Each static field like this one starts null and is filled by its getter; nothing resets it,
    /// so a cached matcher lives as long as the type.
    /// </summary>
    static Entitas.IMatcher<PlayerEntity> _matcherAutoBattleEnabled;

    /// <summary>
    /// Slot 1, AutoBattleEnabledComponent; its listener and removed-listener matchers follow at
    /// slots 2 and 3, so the three share a contiguous index run.
    /// </summary>
    public static Entitas.IMatcher<PlayerEntity> AutoBattleEnabled {
        get {
            if (_matcherAutoBattleEnabled == null) {
                var matcher = (Entitas.Matcher<PlayerEntity>)Entitas.Matcher<PlayerEntity>.AllOf(PlayerComponentsLookup.AutoBattleEnabled);
                matcher.componentNames = PlayerComponentsLookup.componentNames;
                _matcherAutoBattleEnabled = matcher;
            }

            return _matcherAutoBattleEnabled;
        }
    }

    static Entitas.IMatcher<PlayerEntity> _matcherAutoBattleEnabledListener;

    /// <summary>
    /// Slot 2, AutoBattleEnabledListenerComponent; built once on first read and kept in
    /// _matcherAutoBattleEnabledListener from then on.
    /// </summary>
    public static Entitas.IMatcher<PlayerEntity> AutoBattleEnabledListener {
        get {
            if (_matcherAutoBattleEnabledListener == null) {
                var matcher = (Entitas.Matcher<PlayerEntity>)Entitas.Matcher<PlayerEntity>.AllOf(PlayerComponentsLookup.AutoBattleEnabledListener);
                matcher.componentNames = PlayerComponentsLookup.componentNames;
                _matcherAutoBattleEnabledListener = matcher;
            }

            return _matcherAutoBattleEnabledListener;
        }
    }

    static Entitas.IMatcher<PlayerEntity> _matcherAutoBattleEnabledRemovedListener;

    /// <summary>
    /// Slot 3, AutoBattleEnabledRemovedListenerComponent; a group on this matcher contains entities
    /// carrying this component whether or not AutoBattleEnabled is also present.
    /// </summary>
    public static Entitas.IMatcher<PlayerEntity> AutoBattleEnabledRemovedListener {
        get {
            if (_matcherAutoBattleEnabledRemovedListener == null) {
                var matcher = (Entitas.Matcher<PlayerEntity>)Entitas.Matcher<PlayerEntity>.AllOf(PlayerComponentsLookup.AutoBattleEnabledRemovedListener);
                matcher.componentNames = PlayerComponentsLookup.componentNames;
                _matcherAutoBattleEnabledRemovedListener = matcher;
            }

            return _matcherAutoBattleEnabledRemovedListener;
        }
    }

    /// <summary>
    /// Read by PlayerContext.battleKeyTimeEntity on every access, so after first use every lookup
    /// of the unique BattleKeyTime entity reuses this cached matcher.
    /// </summary>
    static Entitas.IMatcher<PlayerEntity> _matcherBattleKeyTime;

    /// <summary>
    /// Slot 14, Game.Features.BattleKey.BattleKeyTime; it appears here before BattleKeyTimeListener
    /// although its index is higher, because this class orders by short name and the lookup by full
    /// type name.
    /// </summary>
    public static Entitas.IMatcher<PlayerEntity> BattleKeyTime {
        get {
            if (_matcherBattleKeyTime == null) {
                var matcher = (Entitas.Matcher<PlayerEntity>)Entitas.Matcher<PlayerEntity>.AllOf(PlayerComponentsLookup.BattleKeyTime);
                matcher.componentNames = PlayerComponentsLookup.componentNames;
                _matcherBattleKeyTime = matcher;
            }

            return _matcherBattleKeyTime;
        }
    }

    static Entitas.IMatcher<PlayerEntity> _matcherBattleKeyTimeListener;

    /// <summary>
    /// Slot 4, BattleKeyTimeListenerComponent, which sorts first among the B types since
    /// "BattleKey" precedes "BrataRen".
    /// </summary>
    public static Entitas.IMatcher<PlayerEntity> BattleKeyTimeListener {
        get {
            if (_matcherBattleKeyTimeListener == null) {
                var matcher = (Entitas.Matcher<PlayerEntity>)Entitas.Matcher<PlayerEntity>.AllOf(PlayerComponentsLookup.BattleKeyTimeListener);
                matcher.componentNames = PlayerComponentsLookup.componentNames;
                _matcherBattleKeyTimeListener = matcher;
            }

            return _matcherBattleKeyTimeListener;
        }
    }

    static Entitas.IMatcher<PlayerEntity> _matcherCamp;

    /// <summary>
    /// Slot 7, BrataRen.RaidNation.Player.CampComponent; its listener uses slot 11, so Camp and
    /// CampListener do not sit next to each other in the index space.
    /// </summary>
    public static Entitas.IMatcher<PlayerEntity> Camp {
        get {
            if (_matcherCamp == null) {
                var matcher = (Entitas.Matcher<PlayerEntity>)Entitas.Matcher<PlayerEntity>.AllOf(PlayerComponentsLookup.Camp);
                matcher.componentNames = PlayerComponentsLookup.componentNames;
                _matcherCamp = matcher;
            }

            return _matcherCamp;
        }
    }

    static Entitas.IMatcher<PlayerEntity> _matcherCampListener;

    /// <summary>
    /// Slot 11, CampListenerComponent from the global namespace; a group on it never includes Camp
    /// entities unless they also carry this component.
    /// </summary>
    public static Entitas.IMatcher<PlayerEntity> CampListener {
        get {
            if (_matcherCampListener == null) {
                var matcher = (Entitas.Matcher<PlayerEntity>)Entitas.Matcher<PlayerEntity>.AllOf(PlayerComponentsLookup.CampListener);
                matcher.componentNames = PlayerComponentsLookup.componentNames;
                _matcherCampListener = matcher;
            }

            return _matcherCampListener;
        }
    }

    static Entitas.IMatcher<PlayerEntity> _matcherCollectTreasure;

    /// <summary>
    /// Slot 5, BrataRen.RaidNation.CollectTreasureComponent, the first of the six BrataRen types
    /// occupying slots 5 through 10.
    /// </summary>
    public static Entitas.IMatcher<PlayerEntity> CollectTreasure {
        get {
            if (_matcherCollectTreasure == null) {
                var matcher = (Entitas.Matcher<PlayerEntity>)Entitas.Matcher<PlayerEntity>.AllOf(PlayerComponentsLookup.CollectTreasure);
                matcher.componentNames = PlayerComponentsLookup.componentNames;
                _matcherCollectTreasure = matcher;
            }

            return _matcherCollectTreasure;
        }
    }

    /// <summary>
    /// Backs PlayerContext.currencyEntity, which passes this instance to GetGroup on every read.
    /// </summary>
    static Entitas.IMatcher<PlayerEntity> _matcherCurrency;

    /// <summary>
    /// Slot 12, CurrencyComponent, holding the Dictionary&lt;string, double&gt; that
    /// PlayerContext.SetCurrency and ReplaceCurrency pass in.
    /// </summary>
    public static Entitas.IMatcher<PlayerEntity> Currency {
        get {
            if (_matcherCurrency == null) {
                var matcher = (Entitas.Matcher<PlayerEntity>)Entitas.Matcher<PlayerEntity>.AllOf(PlayerComponentsLookup.Currency);
                matcher.componentNames = PlayerComponentsLookup.componentNames;
                _matcherCurrency = matcher;
            }

            return _matcherCurrency;
        }
    }

    static Entitas.IMatcher<PlayerEntity> _matcherCurrencyAdded;

    /// <summary>
    /// Slot 6, BrataRen.RaidNation.Features.Currency.System.CurrencyAddedComponent; it is a
    /// separate slot from Currency at 12, so an entity may carry either or both.
    /// </summary>
    public static Entitas.IMatcher<PlayerEntity> CurrencyAdded {
        get {
            if (_matcherCurrencyAdded == null) {
                var matcher = (Entitas.Matcher<PlayerEntity>)Entitas.Matcher<PlayerEntity>.AllOf(PlayerComponentsLookup.CurrencyAdded);
                matcher.componentNames = PlayerComponentsLookup.componentNames;
                _matcherCurrencyAdded = matcher;
            }

            return _matcherCurrencyAdded;
        }
    }

    static Entitas.IMatcher<PlayerEntity> _matcherCurrencyListener;

    /// <summary>
    /// Slot 13, CurrencyListenerComponent, directly after Currency at 12 because "CurrencyC" sorts
    /// before "CurrencyL".
    /// </summary>
    public static Entitas.IMatcher<PlayerEntity> CurrencyListener {
        get {
            if (_matcherCurrencyListener == null) {
                var matcher = (Entitas.Matcher<PlayerEntity>)Entitas.Matcher<PlayerEntity>.AllOf(PlayerComponentsLookup.CurrencyListener);
                matcher.componentNames = PlayerComponentsLookup.componentNames;
                _matcherCurrencyListener = matcher;
            }

            return _matcherCurrencyListener;
        }
    }

    static Entitas.IMatcher<PlayerEntity> _matcherItems;

    /// <summary>
    /// Slot 15, ItemsComponent, the first global type after Game.Features.BattleKey.BattleKeyTime
    /// at 14.
    /// </summary>
    public static Entitas.IMatcher<PlayerEntity> Items {
        get {
            if (_matcherItems == null) {
                var matcher = (Entitas.Matcher<PlayerEntity>)Entitas.Matcher<PlayerEntity>.AllOf(PlayerComponentsLookup.Items);
                matcher.componentNames = PlayerComponentsLookup.componentNames;
                _matcherItems = matcher;
            }

            return _matcherItems;
        }
    }

    static Entitas.IMatcher<PlayerEntity> _matcherItemsListener;

    /// <summary>
    /// Slot 16, ItemsListenerComponent; the cast below succeeds because
    /// Matcher&lt;PlayerEntity&gt;.AllOf builds a concrete Matcher&lt;PlayerEntity&gt; behind the
    /// interface.
    /// </summary>
    public static Entitas.IMatcher<PlayerEntity> ItemsListener {
        get {
            if (_matcherItemsListener == null) {
                var matcher = (Entitas.Matcher<PlayerEntity>)Entitas.Matcher<PlayerEntity>.AllOf(PlayerComponentsLookup.ItemsListener);
                matcher.componentNames = PlayerComponentsLookup.componentNames;
                _matcherItemsListener = matcher;
            }

            return _matcherItemsListener;
        }
    }

    /// <summary>
    /// Slot 17; the isPlayerData setter in PlayerContext reads this matcher's group to decide
    /// between creating and destroying an entity.
    /// </summary>
    static Entitas.IMatcher<PlayerEntity> _matcherPlayerData;

    /// <summary>
    /// PlayerContext reads this matcher for playerDataEntity, so its group should hold
    /// at most one entity.
    /// </summary>
    public static Entitas.IMatcher<PlayerEntity> PlayerData {
        get {
            if (_matcherPlayerData == null) {
                // PlayerData has no fields, so entities join this group by setting isPlayerData
                // rather than through an Add call with values.
                var matcher = (Entitas.Matcher<PlayerEntity>)Entitas.Matcher<PlayerEntity>.AllOf(PlayerComponentsLookup.PlayerData);
                matcher.componentNames = PlayerComponentsLookup.componentNames;
                _matcherPlayerData = matcher;
            }

            return _matcherPlayerData;
        }
    }

    static Entitas.IMatcher<PlayerEntity> _matcherPlayerInfo;

    /// <summary>
    /// Slot 8, BrataRen.RaidNation.Player.PlayerInfoComponent, the unique component that
    /// PlayerContext.SetPlayerInfo fills with a display name and avatar URL.
    /// </summary>
    public static Entitas.IMatcher<PlayerEntity> PlayerInfo {
        get {
            if (_matcherPlayerInfo == null) {
                var matcher = (Entitas.Matcher<PlayerEntity>)Entitas.Matcher<PlayerEntity>.AllOf(PlayerComponentsLookup.PlayerInfo);
                matcher.componentNames = PlayerComponentsLookup.componentNames;
                _matcherPlayerInfo = matcher;
            }

            return _matcherPlayerInfo;
        }
    }

    static Entitas.IMatcher<PlayerEntity> _matcherPlayerInfoListener;

    /// <summary>
    /// Slot 18, PlayerInfoListenerComponent, ten slots away from PlayerInfo at 8 because the
    /// component sits under the BrataRen namespace and its listener does not.
    /// </summary>
    public static Entitas.IMatcher<PlayerEntity> PlayerInfoListener {
        get {
            if (_matcherPlayerInfoListener == null) {
                var matcher = (Entitas.Matcher<PlayerEntity>)Entitas.Matcher<PlayerEntity>.AllOf(PlayerComponentsLookup.PlayerInfoListener);
                matcher.componentNames = PlayerComponentsLookup.componentNames;
                _matcherPlayerInfoListener = matcher;
            }

            return _matcherPlayerInfoListener;
        }
    }

    static Entitas.IMatcher<PlayerEntity> _matcherPlayerLevel;

    /// <summary>
    /// Slot 19, PlayerLevelComponent; with its listener at 20 this is one of the pairs whose
    /// component and listener are adjacent.
    /// </summary>
    public static Entitas.IMatcher<PlayerEntity> PlayerLevel {
        get {
            if (_matcherPlayerLevel == null) {
                var matcher = (Entitas.Matcher<PlayerEntity>)Entitas.Matcher<PlayerEntity>.AllOf(PlayerComponentsLookup.PlayerLevel);
                matcher.componentNames = PlayerComponentsLookup.componentNames;
                _matcherPlayerLevel = matcher;
            }

            return _matcherPlayerLevel;
        }
    }

    static Entitas.IMatcher<PlayerEntity> _matcherPlayerLevelListener;

    /// <summary>
    /// Slot 20, PlayerLevelListenerComponent; after the first read the getter only compares the
    /// field with null and returns it.
    /// </summary>
    public static Entitas.IMatcher<PlayerEntity> PlayerLevelListener {
        get {
            if (_matcherPlayerLevelListener == null) {
                var matcher = (Entitas.Matcher<PlayerEntity>)Entitas.Matcher<PlayerEntity>.AllOf(PlayerComponentsLookup.PlayerLevelListener);
                matcher.componentNames = PlayerComponentsLookup.componentNames;
                _matcherPlayerLevelListener = matcher;
            }

            return _matcherPlayerLevelListener;
        }
    }

    static Entitas.IMatcher<PlayerEntity> _matcherPlayerStats;

    /// <summary>
    /// Slot 21, PlayerStatsComponent, which has no listener slot in the lookup table.
    /// </summary>
    public static Entitas.IMatcher<PlayerEntity> PlayerStats {
        get {
            if (_matcherPlayerStats == null) {
                var matcher = (Entitas.Matcher<PlayerEntity>)Entitas.Matcher<PlayerEntity>.AllOf(PlayerComponentsLookup.PlayerStats);
                matcher.componentNames = PlayerComponentsLookup.componentNames;
                _matcherPlayerStats = matcher;
            }

            return _matcherPlayerStats;
        }
    }

    static Entitas.IMatcher<PlayerEntity> _matcherPlayerUnits;

    /// <summary>
    /// Slot 22, PlayerUnitsComponent, followed by PlayerUnitsListenerComponent at 23.
    /// </summary>
    public static Entitas.IMatcher<PlayerEntity> PlayerUnits {
        get {
            if (_matcherPlayerUnits == null) {
                var matcher = (Entitas.Matcher<PlayerEntity>)Entitas.Matcher<PlayerEntity>.AllOf(PlayerComponentsLookup.PlayerUnits);
                matcher.componentNames = PlayerComponentsLookup.componentNames;
                _matcherPlayerUnits = matcher;
            }

            return _matcherPlayerUnits;
        }
    }

    static Entitas.IMatcher<PlayerEntity> _matcherPlayerUnitsListener;

    /// <summary>
    /// Slot 23, PlayerUnitsListenerComponent; a group on it holds only entities carrying the
    /// listener component, independent of PlayerUnits.
    /// </summary>
    public static Entitas.IMatcher<PlayerEntity> PlayerUnitsListener {
        get {
            if (_matcherPlayerUnitsListener == null) {
                var matcher = (Entitas.Matcher<PlayerEntity>)Entitas.Matcher<PlayerEntity>.AllOf(PlayerComponentsLookup.PlayerUnitsListener);
                matcher.componentNames = PlayerComponentsLookup.componentNames;
                _matcherPlayerUnitsListener = matcher;
            }

            return _matcherPlayerUnitsListener;
        }
    }

    static Entitas.IMatcher<PlayerEntity> _matcherSubmitTreasureCmd;

    /// <summary>
    /// Slot 9, BrataRen.RaidNation.SubmitTreasureCmdComponent, placed between PlayerInfo at 8 and
    /// TreasureReady at 10 by the namespace sort.
    /// </summary>
    public static Entitas.IMatcher<PlayerEntity> SubmitTreasureCmd {
        get {
            if (_matcherSubmitTreasureCmd == null) {
                var matcher = (Entitas.Matcher<PlayerEntity>)Entitas.Matcher<PlayerEntity>.AllOf(PlayerComponentsLookup.SubmitTreasureCmd);
                matcher.componentNames = PlayerComponentsLookup.componentNames;
                _matcherSubmitTreasureCmd = matcher;
            }

            return _matcherSubmitTreasureCmd;
        }
    }

    static Entitas.IMatcher<PlayerEntity> _matcherSummonCmd;

    /// <summary>
    /// Slot 24, SummonCmd, a type with no Component suffix, like AddUnitUpgradePointsCmd and
    /// UpgradeUnitCmd.
    /// </summary>
    public static Entitas.IMatcher<PlayerEntity> SummonCmd {
        get {
            if (_matcherSummonCmd == null) {
                var matcher = (Entitas.Matcher<PlayerEntity>)Entitas.Matcher<PlayerEntity>.AllOf(PlayerComponentsLookup.SummonCmd);
                matcher.componentNames = PlayerComponentsLookup.componentNames;
                _matcherSummonCmd = matcher;
            }

            return _matcherSummonCmd;
        }
    }

    static Entitas.IMatcher<PlayerEntity> _matcherTreasure;

    /// <summary>
    /// Slot 25, TreasureComponent in the global namespace, separate from the BrataRen treasure
    /// types at slots 5, 9 and 10.
    /// </summary>
    public static Entitas.IMatcher<PlayerEntity> Treasure {
        get {
            if (_matcherTreasure == null) {
                var matcher = (Entitas.Matcher<PlayerEntity>)Entitas.Matcher<PlayerEntity>.AllOf(PlayerComponentsLookup.Treasure);
                matcher.componentNames = PlayerComponentsLookup.componentNames;
                _matcherTreasure = matcher;
            }

            return _matcherTreasure;
        }
    }

    static Entitas.IMatcher<PlayerEntity> _matcherTreasureListener;

    /// <summary>
    /// Slot 26, TreasureListenerComponent, directly after Treasure.
    /// </summary>
    public static Entitas.IMatcher<PlayerEntity> TreasureListener {
        get {
            if (_matcherTreasureListener == null) {
                var matcher = (Entitas.Matcher<PlayerEntity>)Entitas.Matcher<PlayerEntity>.AllOf(PlayerComponentsLookup.TreasureListener);
                matcher.componentNames = PlayerComponentsLookup.componentNames;
                _matcherTreasureListener = matcher;
            }

            return _matcherTreasureListener;
        }
    }

    static Entitas.IMatcher<PlayerEntity> _matcherTreasureReady;

    /// <summary>
    /// Slot 10, BrataRen.RaidNation.TreasureReadyComponent, while its listener lives at 27,
    /// seventeen slots later.
    /// </summary>
    public static Entitas.IMatcher<PlayerEntity> TreasureReady {
        get {
            if (_matcherTreasureReady == null) {
                var matcher = (Entitas.Matcher<PlayerEntity>)Entitas.Matcher<PlayerEntity>.AllOf(PlayerComponentsLookup.TreasureReady);
                matcher.componentNames = PlayerComponentsLookup.componentNames;
                _matcherTreasureReady = matcher;
            }

            return _matcherTreasureReady;
        }
    }

    static Entitas.IMatcher<PlayerEntity> _matcherTreasureReadyListener;

    /// <summary>
    /// Slot 27, TreasureReadyListenerComponent, sorting after TreasureListenerComponent because
    /// "TreasureR" follows "TreasureL".
    /// </summary>
    public static Entitas.IMatcher<PlayerEntity> TreasureReadyListener {
        get {
            if (_matcherTreasureReadyListener == null) {
                var matcher = (Entitas.Matcher<PlayerEntity>)Entitas.Matcher<PlayerEntity>.AllOf(PlayerComponentsLookup.TreasureReadyListener);
                matcher.componentNames = PlayerComponentsLookup.componentNames;
                _matcherTreasureReadyListener = matcher;
            }

            return _matcherTreasureReadyListener;
        }
    }

    static Entitas.IMatcher<PlayerEntity> _matcherTreasureRemovedListener;

    /// <summary>
    /// Slot 28, TreasureRemovedListenerComponent; "TreasureRem" sorts after "TreasureRea" since 'm'
    /// follows 'a'.
    /// </summary>
    public static Entitas.IMatcher<PlayerEntity> TreasureRemovedListener {
        get {
            if (_matcherTreasureRemovedListener == null) {
                var matcher = (Entitas.Matcher<PlayerEntity>)Entitas.Matcher<PlayerEntity>.AllOf(PlayerComponentsLookup.TreasureRemovedListener);
                matcher.componentNames = PlayerComponentsLookup.componentNames;
                _matcherTreasureRemovedListener = matcher;
            }

            return _matcherTreasureRemovedListener;
        }
    }

    static Entitas.IMatcher<PlayerEntity> _matcherUpgradeUnitCmd;

    /// <summary>
    /// Slot 29, UpgradeUnitCmd, another type without the Component suffix.
    /// </summary>
    public static Entitas.IMatcher<PlayerEntity> UpgradeUnitCmd {
        get {
            if (_matcherUpgradeUnitCmd == null) {
                var matcher = (Entitas.Matcher<PlayerEntity>)Entitas.Matcher<PlayerEntity>.AllOf(PlayerComponentsLookup.UpgradeUnitCmd);
                matcher.componentNames = PlayerComponentsLookup.componentNames;
                _matcherUpgradeUnitCmd = matcher;
            }

            return _matcherUpgradeUnitCmd;
        }
    }

    static Entitas.IMatcher<PlayerEntity> _matcherXP;

    /// <summary>
    /// Slot 30, XPComponent; "XP" sorts after "UpgradeUnitCmd" because 'X' follows 'U'.
    /// </summary>
    public static Entitas.IMatcher<PlayerEntity> XP {
        get {
            if (_matcherXP == null) {
                var matcher = (Entitas.Matcher<PlayerEntity>)Entitas.Matcher<PlayerEntity>.AllOf(PlayerComponentsLookup.XP);
                matcher.componentNames = PlayerComponentsLookup.componentNames;
                _matcherXP = matcher;
            }

            return _matcherXP;
        }
    }

    static Entitas.IMatcher<PlayerEntity> _matcherXPListener;

    /// <summary>
    /// Slot 31, XPListenerComponent, the last index; TotalComponents is one more, 32.
    /// </summary>
    public static Entitas.IMatcher<PlayerEntity> XPListener {
        get {
            if (_matcherXPListener == null) {
                var matcher = (Entitas.Matcher<PlayerEntity>)Entitas.Matcher<PlayerEntity>.AllOf(PlayerComponentsLookup.XPListener);
                matcher.componentNames = PlayerComponentsLookup.componentNames;
                _matcherXPListener = matcher;
            }

            return _matcherXPListener;
        }
    }

    /// <summary>
    /// Builds an all-of matcher over raw indices; it is created anew on every call and has no
    /// component names attached.
    /// </summary>
    public static Entitas.IAllOfMatcher<PlayerEntity> AllOf(params int[] indices) {
        // Entitas matchers compare by their index sets, so AllOf(12) built here equals Currency
        // and GetGroup hands back the same cached group.
        return Entitas.Matcher<PlayerEntity>.AllOf(indices);
    }

    /// <summary>
    /// Combines single-component matchers; NoneOf can be chained on the result.
    /// </summary>
    public static Entitas.IAllOfMatcher<PlayerEntity> AllOf(params Entitas.IMatcher<PlayerEntity>[] matchers) {
        // The result collects the indices of every matcher passed, e.g. AllOf(Currency, XP)
        // requires slots 12 and 30 together.
        return Entitas.Matcher<PlayerEntity>.AllOf(matchers);
    }

    /// <summary>
    /// An entity matches when it holds at least one listed index; AnyOf(25, 26) accepts an entity
    /// with Treasure, TreasureListener or both.
    /// </summary>
    public static Entitas.IAnyOfMatcher<PlayerEntity> AnyOf(params int[] indices) {
        return Entitas.Matcher<PlayerEntity>.AnyOf(indices);
    }

    /// <summary>
    /// Merges the indices of the given matchers into one any-of set, e.g. AnyOf(Camp, CampListener)
    /// covers slots 7 and 11.
    /// </summary>
    public static Entitas.IAnyOfMatcher<PlayerEntity> AnyOf(params Entitas.IMatcher<PlayerEntity>[] matchers) {
        return Entitas.Matcher<PlayerEntity>.AnyOf(matchers);
    }
}
