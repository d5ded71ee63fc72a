/// <summary>
/// Fixed index table for the Ui context. Each constant is the slot of one component, and the same
/// index selects that component's name in componentNames and its type in componentTypes, so all
/// three must keep the same order. For example, index 9 is SelectItemToUpgradeUi in both arrays.
/// TotalComponents, which is 23, equals the length of each array and sizes the context's component
/// storage. UiContext passes these tables into its ContextInfo, and UiMatcher builds its matchers
/// from these indices. Renumbering a constant without reordering both arrays would make matchers
/// and debug names point at the wrong component.
/// </summary>
public static class UiComponentsLookup {
    public const int AutoSelectedToUpgradeUiListener = 0;
    public const int BattleCompletedUi = 1;
    public const int BattleCompletedUiListener = 2;
    public const int DropHereUi = 3;
    public const int DropHereUiListener = 4;
    public const int DropHereUiRemovedListener = 5;
    public const int EquipmentSelectUiListener = 6;
    public const int EquipmentSelectUiRemovedListener = 7;
    public const int AutoSelectedToUpgradeUi = 8;
    public const int SelectItemToUpgradeUi = 9;
    public const int UpgradePopupUi = 10;
    public const int GenericPopup = 11;
    public const int HeroPopupUi = 12;
    public const int HeroPopupUiListener = 13;
    public const int LevelUpUi = 14;
    public const int LevelUpUiListener = 15;
    public const int NewArenaUi = 16;
    public const int NewArenaUiListener = 17;
    public const int SelectItemToUpgradeUiListener = 18;
    public const int SelectItemUiListener = 19;
    public const int EquipmentSelectUi = 20;
    public const int SelectItemUi = 21;
    public const int UpgradePopupUiListener = 22;

    public const int TotalComponents = 23;

    public static readonly string[] componentNames = {
        "AutoSelectedToUpgradeUiListener",
        "BattleCompletedUi",
        "BattleCompletedUiListener",
        "DropHereUi",
        "DropHereUiListener",
        "DropHereUiRemovedListener",
        "EquipmentSelectUiListener",
        "EquipmentSelectUiRemovedListener",
        "AutoSelectedToUpgradeUi",
        "SelectItemToUpgradeUi",
        "UpgradePopupUi",
        "GenericPopup",
        "HeroPopupUi",
        "HeroPopupUiListener",
        "LevelUpUi",
        "LevelUpUiListener",
        "NewArenaUi",
        "NewArenaUiListener",
        "SelectItemToUpgradeUiListener",
        "SelectItemUiListener",
        "EquipmentSelectUi",
        "SelectItemUi",
        "UpgradePopupUiListener"
    };

    public static readonly System.Type[] componentTypes = {
        typeof(AutoSelectedToUpgradeUiListenerComponent),
        typeof(BattleCompletedUiComponent),
        typeof(BattleCompletedUiListenerComponent),
        typeof(DropHereUiComponent),
        typeof(DropHereUiListenerComponent),
        typeof(DropHereUiRemovedListenerComponent),
        typeof(EquipmentSelectUiListenerComponent),
        typeof(EquipmentSelectUiRemovedListenerComponent),
        typeof(Game.Features.UI.Components.AutoSelectedToUpgradeUiComponent),
        typeof(Game.Features.UI.Components.SelectItemToUpgradeUiComponent),
        typeof(Game.Features.UI.Components.UpgradePopupUiComponent),
        typeof(GenericPopupComponent),
        typeof(HeroPopupUiComponent),
        typeof(HeroPopupUiListenerComponent),
        typeof(LevelUpUiComponent),
        typeof(LevelUpUiListenerComponent),
        typeof(NewArenaUiComponent),
        typeof(NewArenaUiListenerComponent),
        typeof(SelectItemToUpgradeUiListenerComponent),
        typeof(SelectItemUiListenerComponent),
        typeof(System.Linq.EquipmentSelectUiComponent),
        typeof(System.Linq.SelectItemUiComponent),
        typeof(UpgradePopupUiListenerComponent)
    };
}
