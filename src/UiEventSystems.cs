/*
 * Bundles twelve UI event systems into one feature, each built from the same shared contexts, so
 * they can be registered and run as a group.
 */
using Entitas;

public sealed class UiEventSystems : Feature
{
    public UiEventSystems(Contexts contexts)
    {
        // Entitas runs child systems in the order they were added, so reordering these lines
        // changes which UI reaction runs first.
        Add(new AutoSelectedToUpgradeUiEventSystem(contexts));
        Add(new BattleCompletedUiEventSystem(contexts));
        Add(new DropHereUiEventSystem(contexts));
        Add(new DropHereUiRemovedEventSystem(contexts));
        Add(new EquipmentSelectUiEventSystem(contexts));
        Add(new EquipmentSelectUiRemovedEventSystem(contexts));
        Add(new HeroPopupUiEventSystem(contexts));
        Add(new LevelUpUiEventSystem(contexts));
        Add(new NewArenaUiEventSystem(contexts));
        Add(new SelectItemToUpgradeUiEventSystem(contexts));
        Add(new SelectItemUiEventSystem(contexts));
        Add(new UpgradePopupUiEventSystem(contexts));
    }
}
