/*
 * Spends the Attack flag of melee units each frame and queues a hit on the current target for
 * HitSystem to turn into damage, with a sound and an optional attack effect.
 */
using System.Collections.Generic;
using Entitas;
using BrataRen.RaidNation.Services;
using UnityEngine;

namespace BrataRen.RaidNation.Battle
{
    /// <summary>
    /// Carries out the Attack of melee units: the target is hit at once, through a Hit on the
    /// attacker as the projectiles leave it.
    /// </summary>
    public class MeleeAttackSystem : IInitializeSystem, IExecuteSystem
    {
        GameContext gameContext;
        IGroup<GameEntity> attackGroup;

        public MeleeAttackSystem(Contexts contexts)
        {
            gameContext = contexts.game;
        }

        public void Initialize()
        {
            attackGroup = gameContext.GetGroup(GameMatcher.AllOf(GameMatcher.Attack, GameMatcher.MeleeAttack));
        }

        public void Execute()
        {
            // A snapshot is needed because clearing isAttack drops the unit from attackGroup.
            var units = attackGroup.GetEntities();
            foreach (var unit in units)
            {
                // The flag is cleared first, so the attack is spent even when there is no live
                // target.
                unit.isAttack = false;

                GameEntity target = unit.hasTarget ? unit.target.entity : null;
                if (target == null || target.isDead)
                    continue;

                HitElement hitElement = new HitElement();
                hitElement.target = target;
                // The hit position comes from the target's view if it has one, else from its
                // Position.
                hitElement.position = target.hasView ? (Vector2)target.view.controller.position : (Vector2)target.position.value;

                // Appending keeps hits already queued this frame; ReplaceHit with the same list
                // signals the change.
                if (unit.hasHit)
                {
                    List<HitElement> list = unit.hit.hitElements;
                    list.Add(hitElement);
                    unit.ReplaceHit(list);
                }
                else
                {
                    unit.AddHit(new List<HitElement> { hitElement });
                }

                AppServices.Audio.PlayRandomEffectFromGroup("melee_attack");
                string attackVfx = unit.GetConfigEntity().unitVfxConfig.attack;
                // The effect plays only when the unit's config names one.
                if (!string.IsNullOrEmpty(attackVfx))
                {
                    GameServices.VFX.Play(attackVfx, hitElement.position);
                }
            }
        }
    }
}
