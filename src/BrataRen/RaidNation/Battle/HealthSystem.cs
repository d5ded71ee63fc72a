/*
 * Applies each frame's queued Damage lists to health, then handles death. Damage is removed before
 * anything else, so damage queued on an already dead entity is dropped and each list is applied
 * once. On a killing blow the damaged trigger fires before Die runs the death and kill triggers.
 */
using Entitas;
using BrataRen.RaidNation.Ability;
using UnityEngine;

namespace BrataRen.RaidNation.Battle
{
    /// <summary>
    /// Takes the queued damage off each unit's health. A unit at zero health dies: it leaves its
    /// battle group, a dead enemy counts as a kill for the session, and the damaged, death and kill
    /// ability triggers fire, the last hit's attacker counting as the killer.
    /// </summary>
    public class HealthSystem : IInitializeSystem, IExecuteSystem
    {
        GameContext gameContext;
        IGroup<GameEntity> damagedGroup;

        public HealthSystem(Contexts contexts)
        {
            gameContext = contexts.game;
        }

        public void Initialize()
        {
            damagedGroup = gameContext.GetGroup(GameMatcher.AllOf(GameMatcher.Health, GameMatcher.Damage));
        }

        public void Execute()
        {
            // A snapshot is needed because RemoveDamage takes the entity out of damagedGroup while
            // the loop runs.
            GameEntity[] entities = damagedGroup.GetEntities();
            foreach (GameEntity entity in entities)
            {
                var list = entity.damage.list;
                entity.RemoveDamage();
                if (entity.isDead)
                    continue;

                double health = entity.health.value;
                // The last entry's attacker wins: health 6 with [(A, 5), (B, 3)] gives -2, which
                // is clamped to 0, and B becomes the killer.
                GameEntity attacker = null;
                foreach (var damage in list)
                {
                    health -= damage.Item2;
                    attacker = damage.Item1;
                }
                health = System.Math.Max(0, health);
                entity.ReplaceHealth(entity.health.maxValue, health);

                // The view's position is preferred over the Position component when the entity has
                // a view.
                Vector2 position = entity.hasView ? (Vector2)entity.view.controller.position : (Vector2)entity.position.value;
                if (entity.hasOnDamagedTrigger)
                {
                    AbilityTrigger.Fire(gameContext, entity.onDamagedTrigger.effects, entity, attacker, position);
                }

                if (health <= 0)
                {
                    Die(entity, attacker, position);
                }
            }
        }

        void Die(GameEntity entity, GameEntity killer, Vector2 position)
        {
            entity.isDead = true;

            // The alive count changes only while the group entity is still enabled.
            if (entity.hasBattleGroupMember && entity.battleGroupMember.groupEntity.isEnabled)
            {
                entity.battleGroupMember.groupEntity.battleGroup.aliveAmount--;
            }

            if (entity.isEnemy && gameContext.hasBattleSession)
            {
                gameContext.battleSession.data.amountOfKilledEnemyUnits++;
            }

            if (entity.hasOnDeathTrigger)
            {
                AbilityTrigger.Fire(gameContext, entity.onDeathTrigger.effects, entity, killer, position);
            }

            // No kill trigger fires when no attacker is known, or when the killer is disabled or
            // itself dead.
            if (killer != null && killer.isEnabled && !killer.isDead && killer.hasOnKillTrigger)
            {
                AbilityTrigger.Fire(gameContext, killer.onKillTrigger.effects, killer, entity, position);
            }
        }
    }
}
