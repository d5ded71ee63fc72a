/*
 * Stores listener callbacks on game entities, one component per event kind. Each component keeps a
 * list of callback objects of one interface, and an event system finds listener entities through
 * the matching GameMatcher listener matcher. It then calls every callback in list order, copying
 * the list first so callbacks can change it while they run. Added and removed events use separate
 * components, so one entity can subscribe to either or both.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Game-context listener components from AcademyHeroSelect up to NextBattleTimer; the rest are in
/// ListenerComponents.cs and Listeners.cs. Each holds the callbacks one entity registered for one
/// event kind, in call order.
/// </summary>
[DontGenerate(false)]
public sealed class AcademyHeroSelectListenerComponent : IComponent {
    /// <summary>
    /// Must hold a list, not null, whenever the component is present, because event systems call
    /// ToArray on it directly; an empty list is allowed and simply calls nothing.
    /// </summary>
    public List<IAcademyHeroSelectListener> value;
}

[DontGenerate(false)]
public sealed class AllyListenerComponent : IComponent {
    public List<IAllyListener> value;
}

[DontGenerate(false)]
public sealed class AreaListenerComponent : IComponent {
    public List<IAreaListener> value;
}

[DontGenerate(false)]
public sealed class ArenaListenerComponent : IComponent {
    public List<IArenaListener> value;
}

[DontGenerate(false)]
public sealed class AssignedGroupListenerComponent : IComponent {
    public List<IAssignedGroupListener> value;
}

[DontGenerate(false)]
public sealed class AssignedGroupRemovedListenerComponent : IComponent {
    /// <summary>
    /// Kept separate from AssignedGroupListenerComponent, so removal callbacks never fire on
    /// addition and addition callbacks never fire on removal.
    /// </summary>
    public List<IAssignedGroupRemovedListener> value;
}

[DontGenerate(false)]
public sealed class AttackingListenerComponent : IComponent {
    public List<IAttackingListener> value;
}

[DontGenerate(false)]
public sealed class AttackingRemovedListenerComponent : IComponent {
    public List<IAttackingRemovedListener> value;
}

[DontGenerate(false)]
public sealed class AttackListenerComponent : IComponent {
    public List<IAttackListener> value;
}

[DontGenerate(false)]
public sealed class BattleCompletedListenerComponent : IComponent {
    public List<IBattleCompletedListener> value;
}

[DontGenerate(false)]
public sealed class BattleStartCountdownListenerComponent : IComponent {
    public List<IBattleStartCountdownListener> value;
}

[DontGenerate(false)]
public sealed class BattleStartCountdownRemovedListenerComponent : IComponent {
    public List<IBattleStartCountdownRemovedListener> value;
}

[DontGenerate(false)]
public sealed class BuildingListenerComponent : IComponent {
    public List<IBuildingListener> value;
}

[DontGenerate(false)]
public sealed class BurningListenerComponent : IComponent {
    public List<IBurningListener> value;
}

[DontGenerate(false)]
public sealed class BurningRemovedListenerComponent : IComponent {
    /// <summary>
    /// Independent of BurningListenerComponent; registering a callback in one list leaves the other
    /// unchanged.
    /// </summary>
    public List<IBurningRemovedListener> value;
}

[DontGenerate(false)]
public sealed class ChestListenerComponent : IComponent {
    public List<IChestListener> value;
}

[DontGenerate(false)]
public sealed class ChestRemovedListenerComponent : IComponent {
    public List<IChestRemovedListener> value;
}

[DontGenerate(false)]
public sealed class CollectListenerComponent : IComponent {
    public List<ICollectListener> value;
}

[DontGenerate(false)]
public sealed class CollectResourceListenerComponent : IComponent {
    public List<ICollectResourceListener> value;
}

[DontGenerate(false)]
public sealed class CollectResourceRemovedListenerComponent : IComponent {
    /// <summary>
    /// Read by CollectResourceRemovedEventSystem, which copies this list with ToArray and calls
    /// OnCollectResourceRemoved on each entry in order.
    /// </summary>
    public List<ICollectResourceRemovedListener> value;
}

[DontGenerate(false)]
public sealed class DamageListenerComponent : IComponent {
    public List<IDamageListener> value;
}

[DontGenerate(false)]
public sealed class DeadListenerComponent : IComponent {
    public List<IDeadListener> value;
}

[DontGenerate(false)]
public sealed class DestroyedListenerComponent : IComponent {
    /// <summary>
    /// DestroyedComponent uses a self-targeted event, so these callbacks belong to the entity whose
    /// Destroyed flag is set.
    /// </summary>
    public List<IDestroyedListener> value;
}

[DontGenerate(false)]
public sealed class DraggableListenerComponent : IComponent {
    public List<IDraggableListener> value;
}

[DontGenerate(false)]
public sealed class DropChestListenerComponent : IComponent {
    public List<IDropChestListener> value;
}

[DontGenerate(false)]
public sealed class EffectAddedListenerComponent : IComponent {
    public List<IEffectAddedListener> value;
}

[DontGenerate(false)]
public sealed class EffectRemovedListenerComponent : IComponent {
    public List<IEffectRemovedListener> value;
}

[DontGenerate(false)]
public sealed class EnemyListenerComponent : IComponent {
    /// <summary>
    /// Read by EnemyEventSystem: every entity carrying this component is told when any entity is
    /// flagged Enemy, and a callback listed twice is called twice.
    /// </summary>
    public List<IEnemyListener> value;
}

[DontGenerate(false)]
public sealed class EquipmentListenerComponent : IComponent {
    public List<IEquipmentListener> value;
}

[DontGenerate(false)]
public sealed class ExecutedEffectsListenerComponent : IComponent {
    public List<IExecutedEffectsListener> value;
}

[DontGenerate(false)]
public sealed class FlyingListenerComponent : IComponent {
    public List<IFlyingListener> value;
}

[DontGenerate(false)]
public sealed class FlyingRemovedListenerComponent : IComponent {
    public List<IFlyingRemovedListener> value;
}

[DontGenerate(false)]
public sealed class GameStationaryListenerComponent : IComponent {
    public List<IGameStationaryListener> value;
}

[DontGenerate(false)]
public sealed class GameStationaryRemovedListenerComponent : IComponent {
    /// <summary>
    /// Game-context counterpart of the config entity's ConfigStationaryRemovedListener; the two
    /// live in different contexts and never share callbacks.
    /// </summary>
    public List<IGameStationaryRemovedListener> value;
}

[DontGenerate(false)]
public sealed class HealedListenerComponent : IComponent {
    public List<IHealedListener> value;
}

[DontGenerate(false)]
public sealed class HealthListenerComponent : IComponent {
    public List<IHealthListener> value;
}

[DontGenerate(false)]
public sealed class InBattleListenerComponent : IComponent {
    public List<IInBattleListener> value;
}

[DontGenerate(false)]
public sealed class InBattleRemovedListenerComponent : IComponent {
    public List<IInBattleRemovedListener> value;
}

[DontGenerate(false)]
public sealed class LevelListenerComponent : IComponent {
    public List<ILevelListener> value;
}

[DontGenerate(false)]
public sealed class LoadBattleListenerComponent : IComponent {
    public List<ILoadBattleListener> value;
}

[DontGenerate(false)]
public sealed class MoveSpeedModifierListenerComponent : IComponent {
    public List<IMoveSpeedModifierListener> value;
}

[DontGenerate(false)]
public sealed class MoveSpeedModifierRemovedListenerComponent : IComponent {
    /// <summary>
    /// Removal counterpart of MoveSpeedModifierListenerComponent; an entity holding only this one
    /// hears removals, but not additions or replacements.
    /// </summary>
    public List<IMoveSpeedModifierRemovedListener> value;
}

[DontGenerate(false)]
public sealed class MovingListenerComponent : IComponent {
    public List<IMovingListener> value;
}

[DontGenerate(false)]
public sealed class MovingRemovedListenerComponent : IComponent {
    public List<IMovingRemovedListener> value;
}

[DontGenerate(false)]
public sealed class NextBattleTimerListenerComponent : IComponent {
    public List<INextBattleTimerListener> value;
}
