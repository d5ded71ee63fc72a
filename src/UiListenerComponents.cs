/*
 * Declares the Ui-context listener-list components read by the Ui event systems; each holds a List
 * of one listener interface, and its event system calls every entry in that list.
 * DontGenerate(false) sets generateIndex to false. A component added with a null list makes the
 * matching event system throw when it iterates value, so the list must exist whenever the
 * component does.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Ui-context listener lists. Added and removed events keep separate lists.
/// </summary>
[DontGenerate(false)]
public sealed class AutoSelectedToUpgradeUiListenerComponent : IComponent {
    public List<IAutoSelectedToUpgradeUiListener> value;
}

[DontGenerate(false)]
public sealed class BattleCompletedUiListenerComponent : IComponent {
    public List<IBattleCompletedUiListener> value;
}

[DontGenerate(false)]
public sealed class DropHereUiListenerComponent : IComponent {
    public List<IDropHereUiListener> value;
}

/// <summary>
/// A separate type from DropHereUiListenerComponent, so a listener can hear the removal without
/// also hearing the addition.
/// </summary>
[DontGenerate(false)]
public sealed class DropHereUiRemovedListenerComponent : IComponent {
    public List<IDropHereUiRemovedListener> value;
}

[DontGenerate(false)]
public sealed class EquipmentSelectUiListenerComponent : IComponent {
    public List<IEquipmentSelectUiListener> value;
}

[DontGenerate(false)]
public sealed class EquipmentSelectUiRemovedListenerComponent : IComponent {
    public List<IEquipmentSelectUiRemovedListener> value;
}

[DontGenerate(false)]
public sealed class HeroPopupUiListenerComponent : IComponent {
    public List<IHeroPopupUiListener> value;
}

[DontGenerate(false)]
public sealed class LevelUpUiListenerComponent : IComponent {
    public List<ILevelUpUiListener> value;
}

[DontGenerate(false)]
public sealed class NewArenaUiListenerComponent : IComponent {
    public List<INewArenaUiListener> value;
}
