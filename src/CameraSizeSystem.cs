/*
 * Recomputes the main camera's orthographic size whenever a Camera entity's Orthographic component
 * is added or replaced.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public class CameraSizeSystem : ReactiveSystem<GameEntity>
{
    public CameraSizeSystem(Contexts contexts) : base(contexts.game)
    {
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Camera, GameMatcher.Orthographic));
    }

    protected override bool Filter(GameEntity entity)
    {
        return true;
    }

    protected override void Execute(List<GameEntity> entities)
    {
        // Only one camera entity is expected in the batch.
        var gameEntity = entities.SingleEntity();
        var camera = gameEntity.camera.comp;

        // The larger of size × multiplier × zoom and size × zoom is used, so a multiplier below 1
        // has no effect. With size 5 and zoom 1.2, multiplier 0.8 gives 6 and multiplier 1.5 gives
        // 9.
        camera.orthographicSize = Mathf.Max(gameEntity.orthographic.size * gameEntity.orthographic.multiplier * gameEntity.orthographic.zoom,
            gameEntity.orthographic.size * gameEntity.orthographic.zoom);
    }
}
