/*
 * Each frame, turns the on-attack trigger of every non-destroyed entity that holds Hit into
 * ability effect commands, after first applying the removals queued on that trigger.
 */
using UnityEngine;
using Entitas;
using BrataRen.RaidNation.Ability;
using BrataRen.RaidNation.Battle;

public class AbilityOnAttackTriggerSystem : IInitializeSystem, IExecuteSystem
{
    private GameContext gameContext;
    private IGroup<GameEntity> group;

    public AbilityOnAttackTriggerSystem(Contexts contexts)
    {
        gameContext = contexts.game;
    }

    public void Initialize()
    {
        // The group is built here and not in the constructor, so Initialize must run before
        // Execute or the foreach meets a null group.
        group = gameContext.GetGroup(GameMatcher.AllOf(GameMatcher.OnAttackTrigger, GameMatcher.Hit).NoneOf(GameMatcher.Destroyed));
    }

    public void Execute()
    {
        foreach (GameEntity entity in group)
        {
            var effectsToAdd = entity.onAttackTrigger.effects.add;
            var effectsToRemove = entity.onAttackTrigger.effects.remove;
            // Removals go first: each queued effect is flagged deactivated and the list is then
            // cleared, so a later frame does not flag it again.
            foreach (EffectEntity effect in effectsToRemove)
            {
                effect.isEffectDeactivated = true;
            }
            effectsToRemove.Clear();
            foreach (EffectData effect in effectsToAdd)
            {
                foreach (HitElement hitElement in entity.hit.hitElements)
                {
                    GameEntity target = hitElement.target;
                    Vector2 position = hitElement.position;
                    // One command per pair of effect and hit element, with the attacker as source;
                    // 2 effects and 3 hit elements give 6 commands. The add list is kept, so the
                    // effects fire again on each frame the entity still matches the group.
                    gameContext.CreateEntity().AddExecuteAbilityEffectCmd(entity, target, position, effect);
                }
            }
        }
    }
}
