using System.Collections.Generic;
using BrataRen.RaidNation.Services;
using Entitas;

/// <summary>
/// An entity marked VisualEffect asks for its Prefab to be played once as a VFX at its Position:
/// VFXService plays and returns it, and the request entity is destroyed.
/// </summary>
public class VisualEffectSystem : ReactiveSystem<GameEntity>
{
    public VisualEffectSystem(GameContext context) : base(context)
    {
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.VisualEffect);
    }

    protected override bool Filter(GameEntity entity)
    {
        return entity.isVisualEffect && entity.hasPrefab && entity.hasPosition && !entity.isDestroyed;
    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (GameEntity e in entities)
        {
            GameServices.VFX.Play(e.prefab.name, e.position.value);
            e.isDestroyed = true;
        }
    }
}
