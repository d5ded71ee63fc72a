using System.Collections.Generic;
using Entitas;

/// <summary>
/// Self pattern: only listeners stored on the entity whose Equipment was added or replaced are
/// notified.
/// </summary>
public sealed class EquipmentEventSystem : ReactiveSystem<GameEntity> {

    public EquipmentEventSystem(Contexts contexts) : base(contexts.game) {
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.Equipment.Added());
    }

    protected override bool Filter(GameEntity entity) {
        return entity.hasEquipment && entity.hasEquipmentListener;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities) {
            var component = e.equipment;
            foreach (var listener in e.equipmentListener.value.ToArray()) {
                listener.OnEquipment(e, component.items);
            }
        }
    }
}
