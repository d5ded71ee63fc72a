/*
 * Declares listener-list components; each holds a List of objects implementing a matching listener
 * interface, which event systems read and call. A list fixes notification order by insertion, and
 * because a List allows duplicates, a listener added twice is called twice. Event systems iterate
 * a ToArray copy, so listeners may change the list from inside their own callback.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// DontGenerate comes from the Entitas code-generation attributes and is applied to every component
/// declared here, each time with the argument false.
/// </summary>
[DontGenerate(false)]
public sealed class NextBattleTimerRemovedListenerComponent : IComponent {
    /// <summary>
    /// Event systems such as AttackEventSystem call ToArray on value with no null check, so it must
    /// hold a list whenever the component is present.
    /// </summary>
    public List<INextBattleTimerRemovedListener> value;
}

[DontGenerate(false)]
public sealed class PickUpListenerComponent : IComponent {
    /// <summary>
    /// An empty list is allowed: the dispatch loop then simply makes no calls.
    /// </summary>
    public List<IPickUpListener> value;
}

[DontGenerate(false)]
public sealed class PickUpRemovedListenerComponent : IComponent {
    public List<IPickUpRemovedListener> value;
}

[DontGenerate(false)]
public sealed class PlayerInfoListenerComponent : IComponent {
    public List<IPlayerInfoListener> value;
}

[DontGenerate(false)]
public sealed class PlayerLevelListenerComponent : IComponent {
    public List<IPlayerLevelListener> value;
}

[DontGenerate(false)]
public sealed class PlayerUnitsListenerComponent : IComponent {
    public List<IPlayerUnitsListener> value;
}

[DontGenerate(false)]
public sealed class PoisonedListenerComponent : IComponent {
    public List<IPoisonedListener> value;
}

/// <summary>
/// Removal has its own list apart from PoisonedListener, so an object wanting both events must be
/// added to both lists.
/// </summary>
[DontGenerate(false)]
public sealed class PoisonedRemovedListenerComponent : IComponent {
    public List<IPoisonedRemovedListener> value;
}

[DontGenerate(false)]
public sealed class PutDownListenerComponent : IComponent {
    public List<IPutDownListener> value;
}

[DontGenerate(false)]
public sealed class QuestListenerComponent : IComponent {
    public List<IQuestListener> value;
}

[DontGenerate(false)]
public sealed class QuestRemovedListenerComponent : IComponent {
    public List<IQuestRemovedListener> value;
}

[DontGenerate(false)]
public sealed class RemainingTimeListenerComponent : IComponent {
    public List<IRemainingTimeListener> value;
}

[DontGenerate(false)]
public sealed class RemainingTimeRemovedListenerComponent : IComponent {
    public List<IRemainingTimeRemovedListener> value;
}

[DontGenerate(false)]
public sealed class ResourceFactoryListenerComponent : IComponent {
    public List<IResourceFactoryListener> value;
}

[DontGenerate(false)]
public sealed class SelectedBuildingListenerComponent : IComponent {
    public List<ISelectedBuildingListener> value;
}

[DontGenerate(false)]
public sealed class SelectedBuildingRemovedListenerComponent : IComponent {
    public List<ISelectedBuildingRemovedListener> value;
}

[DontGenerate(false)]
public sealed class SelectedUnitGroupListenerComponent : IComponent {
    public List<ISelectedUnitGroupListener> value;
}

[DontGenerate(false)]
public sealed class SelectedUnitGroupRemovedListenerComponent : IComponent {
    public List<ISelectedUnitGroupRemovedListener> value;
}

[DontGenerate(false)]
public sealed class SelectItemToUpgradeUiListenerComponent : IComponent {
    public List<ISelectItemToUpgradeUiListener> value;
}

[DontGenerate(false)]
public sealed class SelectItemUiListenerComponent : IComponent {
    public List<ISelectItemUiListener> value;
}

[DontGenerate(false)]
public sealed class SpeedUpListenerComponent : IComponent {
    public List<ISpeedUpListener> value;
}

[DontGenerate(false)]
public sealed class SpeedUpRemovedListenerComponent : IComponent {
    public List<ISpeedUpRemovedListener> value;
}

[DontGenerate(false)]
public sealed class TreasureListenerComponent : IComponent {
    public List<ITreasureListener> value;
}

/// <summary>
/// TreasureReady keeps a list separate from Treasure and TreasureRemoved, so being in one list
/// subscribes an object to that event only.
/// </summary>
[DontGenerate(false)]
public sealed class TreasureReadyListenerComponent : IComponent {
    public List<ITreasureReadyListener> value;
}

[DontGenerate(false)]
public sealed class TreasureRemovedListenerComponent : IComponent {
    public List<ITreasureRemovedListener> value;
}

[DontGenerate(false)]
public sealed class UnitInfoSelectListenerComponent : IComponent {
    public List<IUnitInfoSelectListener> value;
}

[DontGenerate(false)]
public sealed class UnitItemSelectListenerComponent : IComponent {
    public List<IUnitItemSelectListener> value;
}

[DontGenerate(false)]
public sealed class UpgradeItemsCmdListenerComponent : IComponent {
    public List<IUpgradeItemsCmdListener> value;
}

[DontGenerate(false)]
public sealed class UpgradePopupUiListenerComponent : IComponent {
    public List<IUpgradePopupUiListener> value;
}

[DontGenerate(false)]
public sealed class XPListenerComponent : IComponent {
    /// <summary>
    /// Like every component here, holds only the list; the changed component data is read from the
    /// watched entity by the event systems.
    /// </summary>
    public List<IXPListener> value;
}
