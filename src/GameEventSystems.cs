/*
 * Builds one Entitas Feature holding event systems, each of which passes component changes on to
 * listener interfaces. A Feature runs its child systems in the order they were added, so this list
 * fixes the order in which listeners hear about changes within a single execution. Every system
 * receives the same Contexts instance passed in here.
 */
using Entitas;

public sealed class GameEventSystems : Feature {
    /// <summary>
    /// Each system builds its collector, and its listener group where it has one, inside its
    /// constructor, so creating this Feature starts collecting changes right away.
    /// </summary>
    public GameEventSystems(Contexts contexts) {
        // Within one pass, listeners of systems nearer the top run first; for an entity that gains
        // Ally and Attack together, OnAlly fires before OnAttack.
        Add(new AcademyHeroSelectEventSystem(contexts));
        Add(new AllyEventSystem(contexts));
        Add(new AreaEventSystem(contexts));
        Add(new ArenaEventSystem(contexts));
        Add(new AttackEventSystem(contexts));
        Add(new AttackingEventSystem(contexts));
        // Added and Removed systems for the same component sit side by side; their opposite Filter
        // checks mean presence or absence of the component at execution decides which of the two
        // reports an entity.
        Add(new AttackingRemovedEventSystem(contexts));
        Add(new BattleCompletedEventSystem(contexts));
        Add(new BattleStartCountdownEventSystem(contexts));
        Add(new BattleStartCountdownRemovedEventSystem(contexts));
        Add(new BuildingEventSystem(contexts));
        Add(new BurningEventSystem(contexts));
        Add(new BurningRemovedEventSystem(contexts));
        Add(new ChestEventSystem(contexts));
        Add(new ChestRemovedEventSystem(contexts));
        Add(new CollectEventSystem(contexts));
        Add(new CollectResourceEventSystem(contexts));
        Add(new CollectResourceRemovedEventSystem(contexts));
        Add(new DamageEventSystem(contexts));
        Add(new DraggableEventSystem(contexts));
        Add(new DropChestEventSystem(contexts));
        Add(new EffectAddedEventSystem(contexts));
        Add(new EffectRemovedEventSystem(contexts));
        Add(new EnemyEventSystem(contexts));
        Add(new EquipmentEventSystem(contexts));
        Add(new ExecutedEffectsEventSystem(contexts));
        Add(new FlyingEventSystem(contexts));
        Add(new FlyingRemovedEventSystem(contexts));
        Add(new HealedEventSystem(contexts));
        Add(new HealthEventSystem(contexts));
        Add(new LevelEventSystem(contexts));
        Add(new LoadBattleEventSystem(contexts));
        Add(new MoveSpeedModifierEventSystem(contexts));
        Add(new MoveSpeedModifierRemovedEventSystem(contexts));
        Add(new MovingEventSystem(contexts));
        Add(new MovingRemovedEventSystem(contexts));
        Add(new NextBattleTimerEventSystem(contexts));
        Add(new NextBattleTimerRemovedEventSystem(contexts));
        Add(new PickUpEventSystem(contexts));
        Add(new PickUpRemovedEventSystem(contexts));
        Add(new PoisonedEventSystem(contexts));
        Add(new PoisonedRemovedEventSystem(contexts));
        Add(new PutDownEventSystem(contexts));
        Add(new RemainingTimeEventSystem(contexts));
        Add(new RemainingTimeRemovedEventSystem(contexts));
        Add(new ResourceFactoryEventSystem(contexts));
        Add(new RotationEventSystem(contexts));
        Add(new ScaleEventSystem(contexts));
        Add(new SelectedBuildingEventSystem(contexts));
        Add(new SelectedBuildingRemovedEventSystem(contexts));
        Add(new SelectedUnitGroupEventSystem(contexts));
        Add(new SelectedUnitGroupRemovedEventSystem(contexts));
        Add(new SpeedUpEventSystem(contexts));
        Add(new SpeedUpRemovedEventSystem(contexts));
        // The Stationary systems are interleaved with both added systems before both removed ones,
        // so GameStationary and ConfigStationary added events run before either removed event.
        Add(new GameStationaryEventSystem(contexts));
        Add(new ConfigStationaryEventSystem(contexts));
        Add(new GameStationaryRemovedEventSystem(contexts));
        Add(new ConfigStationaryRemovedEventSystem(contexts));
        Add(new UnitInfoSelectEventSystem(contexts));
        Add(new UnitItemSelectEventSystem(contexts));
        Add(new UpgradeItemsCmdEventSystem(contexts));
        Add(new DeadEventSystem(contexts));
        Add(new InBattleEventSystem(contexts));
        Add(new InBattleRemovedEventSystem(contexts));
        Add(new PositionEventSystem(contexts));
        Add(new AssignedGroupEventSystem(contexts));
        Add(new AssignedGroupRemovedEventSystem(contexts));
        // DestroyedEventSystem is added last, so its listeners run after every other event system
        // in the same execution.
        Add(new DestroyedEventSystem(contexts));
    }
}
