/// <summary>
/// Static matcher factory for the Ui context. On first read, each component property builds an
/// AllOf matcher over that component's single UiComponentsLookup index, attaches componentNames so
/// the matcher prints readable names, and then returns the same cached instance on every later
/// read. For example, the first read of BattleCompletedUi creates AllOf(1), which UiContext then
/// passes to GetGroup to find the single entity. The AllOf and AnyOf helpers build a new, uncached
/// matcher on each call, from raw component indices or from other matchers.
/// </summary>
public sealed class UiMatcher {

    static Entitas.IMatcher<UiEntity> _matcherAutoSelectedToUpgradeUi;

    public static Entitas.IMatcher<UiEntity> AutoSelectedToUpgradeUi {
        get {
            if (_matcherAutoSelectedToUpgradeUi == null) {
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(UiComponentsLookup.AutoSelectedToUpgradeUi);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherAutoSelectedToUpgradeUi = matcher;
            }

            return _matcherAutoSelectedToUpgradeUi;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherAutoSelectedToUpgradeUiListener;

    public static Entitas.IMatcher<UiEntity> AutoSelectedToUpgradeUiListener {
        get {
            if (_matcherAutoSelectedToUpgradeUiListener == null) {
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(UiComponentsLookup.AutoSelectedToUpgradeUiListener);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherAutoSelectedToUpgradeUiListener = matcher;
            }

            return _matcherAutoSelectedToUpgradeUiListener;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherBattleCompletedUi;

    public static Entitas.IMatcher<UiEntity> BattleCompletedUi {
        get {
            if (_matcherBattleCompletedUi == null) {
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(UiComponentsLookup.BattleCompletedUi);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherBattleCompletedUi = matcher;
            }

            return _matcherBattleCompletedUi;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherBattleCompletedUiListener;

    public static Entitas.IMatcher<UiEntity> BattleCompletedUiListener {
        get {
            if (_matcherBattleCompletedUiListener == null) {
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(UiComponentsLookup.BattleCompletedUiListener);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherBattleCompletedUiListener = matcher;
            }

            return _matcherBattleCompletedUiListener;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherDropHereUi;

    public static Entitas.IMatcher<UiEntity> DropHereUi {
        get {
            if (_matcherDropHereUi == null) {
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(UiComponentsLookup.DropHereUi);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherDropHereUi = matcher;
            }

            return _matcherDropHereUi;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherDropHereUiListener;

    public static Entitas.IMatcher<UiEntity> DropHereUiListener {
        get {
            if (_matcherDropHereUiListener == null) {
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(UiComponentsLookup.DropHereUiListener);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherDropHereUiListener = matcher;
            }

            return _matcherDropHereUiListener;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherDropHereUiRemovedListener;

    public static Entitas.IMatcher<UiEntity> DropHereUiRemovedListener {
        get {
            if (_matcherDropHereUiRemovedListener == null) {
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(UiComponentsLookup.DropHereUiRemovedListener);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherDropHereUiRemovedListener = matcher;
            }

            return _matcherDropHereUiRemovedListener;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherEquipmentSelectUi;

    public static Entitas.IMatcher<UiEntity> EquipmentSelectUi {
        get {
            if (_matcherEquipmentSelectUi == null) {
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(UiComponentsLookup.EquipmentSelectUi);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherEquipmentSelectUi = matcher;
            }

            return _matcherEquipmentSelectUi;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherEquipmentSelectUiListener;

    public static Entitas.IMatcher<UiEntity> EquipmentSelectUiListener {
        get {
            if (_matcherEquipmentSelectUiListener == null) {
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(UiComponentsLookup.EquipmentSelectUiListener);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherEquipmentSelectUiListener = matcher;
            }

            return _matcherEquipmentSelectUiListener;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherEquipmentSelectUiRemovedListener;

    public static Entitas.IMatcher<UiEntity> EquipmentSelectUiRemovedListener {
        get {
            if (_matcherEquipmentSelectUiRemovedListener == null) {
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(UiComponentsLookup.EquipmentSelectUiRemovedListener);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherEquipmentSelectUiRemovedListener = matcher;
            }

            return _matcherEquipmentSelectUiRemovedListener;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherGenericPopup;

    public static Entitas.IMatcher<UiEntity> GenericPopup {
        get {
            if (_matcherGenericPopup == null) {
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(UiComponentsLookup.GenericPopup);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherGenericPopup = matcher;
            }

            return _matcherGenericPopup;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherHeroPopupUi;

    public static Entitas.IMatcher<UiEntity> HeroPopupUi {
        get {
            if (_matcherHeroPopupUi == null) {
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(UiComponentsLookup.HeroPopupUi);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherHeroPopupUi = matcher;
            }

            return _matcherHeroPopupUi;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherHeroPopupUiListener;

    public static Entitas.IMatcher<UiEntity> HeroPopupUiListener {
        get {
            if (_matcherHeroPopupUiListener == null) {
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(UiComponentsLookup.HeroPopupUiListener);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherHeroPopupUiListener = matcher;
            }

            return _matcherHeroPopupUiListener;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherLevelUpUi;

    public static Entitas.IMatcher<UiEntity> LevelUpUi {
        get {
            if (_matcherLevelUpUi == null) {
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(UiComponentsLookup.LevelUpUi);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherLevelUpUi = matcher;
            }

            return _matcherLevelUpUi;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherLevelUpUiListener;

    public static Entitas.IMatcher<UiEntity> LevelUpUiListener {
        get {
            if (_matcherLevelUpUiListener == null) {
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(UiComponentsLookup.LevelUpUiListener);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherLevelUpUiListener = matcher;
            }

            return _matcherLevelUpUiListener;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherNewArenaUi;

    public static Entitas.IMatcher<UiEntity> NewArenaUi {
        get {
            if (_matcherNewArenaUi == null) {
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(UiComponentsLookup.NewArenaUi);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherNewArenaUi = matcher;
            }

            return _matcherNewArenaUi;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherNewArenaUiListener;

    public static Entitas.IMatcher<UiEntity> NewArenaUiListener {
        get {
            if (_matcherNewArenaUiListener == null) {
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(UiComponentsLookup.NewArenaUiListener);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherNewArenaUiListener = matcher;
            }

            return _matcherNewArenaUiListener;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherSelectItemToUpgradeUi;

    public static Entitas.IMatcher<UiEntity> SelectItemToUpgradeUi {
        get {
            if (_matcherSelectItemToUpgradeUi == null) {
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(UiComponentsLookup.SelectItemToUpgradeUi);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherSelectItemToUpgradeUi = matcher;
            }

            return _matcherSelectItemToUpgradeUi;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherSelectItemToUpgradeUiListener;

    public static Entitas.IMatcher<UiEntity> SelectItemToUpgradeUiListener {
        get {
            if (_matcherSelectItemToUpgradeUiListener == null) {
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(UiComponentsLookup.SelectItemToUpgradeUiListener);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherSelectItemToUpgradeUiListener = matcher;
            }

            return _matcherSelectItemToUpgradeUiListener;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherSelectItemUi;

    public static Entitas.IMatcher<UiEntity> SelectItemUi {
        get {
            if (_matcherSelectItemUi == null) {
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(UiComponentsLookup.SelectItemUi);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherSelectItemUi = matcher;
            }

            return _matcherSelectItemUi;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherSelectItemUiListener;

    public static Entitas.IMatcher<UiEntity> SelectItemUiListener {
        get {
            if (_matcherSelectItemUiListener == null) {
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(UiComponentsLookup.SelectItemUiListener);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherSelectItemUiListener = matcher;
            }

            return _matcherSelectItemUiListener;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherUpgradePopupUi;

    public static Entitas.IMatcher<UiEntity> UpgradePopupUi {
        get {
            if (_matcherUpgradePopupUi == null) {
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(UiComponentsLookup.UpgradePopupUi);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherUpgradePopupUi = matcher;
            }

            return _matcherUpgradePopupUi;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherUpgradePopupUiListener;

    public static Entitas.IMatcher<UiEntity> UpgradePopupUiListener {
        get {
            if (_matcherUpgradePopupUiListener == null) {
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(UiComponentsLookup.UpgradePopupUiListener);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherUpgradePopupUiListener = matcher;
            }

            return _matcherUpgradePopupUiListener;
        }
    }

    public static Entitas.IAllOfMatcher<UiEntity> AllOf(params int[] indices) {
        return Entitas.Matcher<UiEntity>.AllOf(indices);
    }

    public static Entitas.IAllOfMatcher<UiEntity> AllOf(params Entitas.IMatcher<UiEntity>[] matchers) {
        return Entitas.Matcher<UiEntity>.AllOf(matchers);
    }

    public static Entitas.IAnyOfMatcher<UiEntity> AnyOf(params int[] indices) {
        return Entitas.Matcher<UiEntity>.AnyOf(indices);
    }

    public static Entitas.IAnyOfMatcher<UiEntity> AnyOf(params Entitas.IMatcher<UiEntity>[] matchers) {
        return Entitas.Matcher<UiEntity>.AnyOf(matchers);
    }
}
