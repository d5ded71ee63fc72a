using BrataRen.RaidNation.Services;
using Entitas;
using UnityEngine;

/// <summary>
/// Moves each VisualEffectMove entity (GameUtils.CreateMovableParticle) from its start to its
/// target at speed world units a second; timer is the time it has moved. On arrival it is
/// destroyed, and its view goes back to the pool.
/// </summary>
public class VisualEffectMoveSystem : IExecuteSystem
{
    private readonly IGroup<GameEntity> movers;

    public VisualEffectMoveSystem(Contexts contexts)
    {
        movers = contexts.game.GetGroup(GameMatcher.AllOf(GameMatcher.VisualEffectMove).NoneOf(GameMatcher.Destroyed));
    }

    public void Execute()
    {
        foreach (GameEntity e in movers.GetEntities())
        {
            var move = e.visualEffectMove;
            move.timer += GameServices.Time.DeltaTime;
            float distance = (move.targetPosition - move.startPosition).magnitude;
            float progress = distance > 0f ? move.timer * move.speed / distance : 1f;
            e.ReplacePosition(Vector2.Lerp(move.startPosition, move.targetPosition, progress));
            if (progress >= 1f)
            {
                e.isDestroyed = true;
            }
        }
    }
}
