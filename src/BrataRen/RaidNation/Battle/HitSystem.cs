/*
 * Sits between the attack systems and HealthSystem: it reads each attacker's Hit list and appends
 * (attacker, damage) entries to the targets' Damage lists, which HealthSystem later applies.
 * piercedUnits is the only state kept across frames. Execute prunes it first, keeping an owner's
 * set only while that owner has a piercing projectile in flight.
 */
using System;
using System.Collections.Generic;
using Entitas;
using BrataRen.RaidNation.Services;
using UnityEngine;

namespace BrataRen.RaidNation.Battle
{
    /// <summary>
    /// Turns the hits an attacker landed this frame into damage on its enemies. A hit without a
    /// target (a projectile landing) strikes the nearest enemy within HIT_RADIUS of where it
    /// landed; a piercing projectile strikes each enemy only once in its flight. Hit stays on the
    /// attacker until cleanup, so the on-attack ability trigger sees it.
    /// </summary>
    public class HitSystem : IInitializeSystem, IExecuteSystem, ICleanupSystem
    {
        /// <summary>
        /// FindEnemyAt compares squared distances, so the effective limit is 0.25.
        /// </summary>
        const float HIT_RADIUS = 0.5f;

        GameContext gameContext;
        IGroup<GameEntity> hitGroup;
        IGroup<GameEntity> unitGroup;
        IGroup<GameEntity> piercingProjectileGroup;

        /// <summary>
        /// Keyed by the owner rather than the projectile, so all piercing projectiles of one owner
        /// share one set of already struck units.
        /// </summary>
        readonly Dictionary<GameEntity, HashSet<GameEntity>> piercedUnits = new Dictionary<GameEntity, HashSet<GameEntity>>();

        public HitSystem(Contexts contexts)
        {
            gameContext = contexts.game;
        }

        public void Initialize()
        {
            hitGroup = gameContext.GetGroup(GameMatcher.Hit);
            // Dead units are excluded, so a target-less hit never lands on one.
            unitGroup = gameContext.GetGroup(GameMatcher.AllOf(GameMatcher.Unit, GameMatcher.Health).NoneOf(GameMatcher.Dead));
            piercingProjectileGroup = gameContext.GetGroup(GameMatcher.AllOf(GameMatcher.Projectile, GameMatcher.PiercingProjectile));
        }

        public void Execute()
        {
            // Units struck by a piercing projectile are remembered while its owner has one in flight.
            HashSet<GameEntity> piercingOwners = new HashSet<GameEntity>();
            foreach (GameEntity projectile in piercingProjectileGroup)
            {
                piercingOwners.Add(projectile.projectile.owner);
            }
            // The keys are copied because removing from the dictionary while enumerating it would
            // throw.
            foreach (GameEntity owner in new List<GameEntity>(piercedUnits.Keys))
            {
                if (!piercingOwners.Contains(owner)) piercedUnits.Remove(owner);
            }

            GameEntity[] attackers = hitGroup.GetEntities();
            foreach (GameEntity attacker in attackers)
            {
                HashSet<GameEntity> pierced = null;
                // pierced stays null for attackers with no piercing projectile in flight, so
                // nothing is excluded or recorded for them; otherwise TryGetValue yields the
                // existing set.
                if (piercingOwners.Contains(attacker) && !piercedUnits.TryGetValue(attacker, out pierced))
                {
                    pierced = new HashSet<GameEntity>();
                    piercedUnits.Add(attacker, pierced);
                }

                foreach (HitElement hitElement in attacker.hit.hitElements)
                {
                    // Only target-less hits are resolved here; melee hits arrive with their target
                    // already set.
                    if (hitElement.target == null)
                    {
                        hitElement.target = FindEnemyAt(attacker, hitElement.position, pierced);
                        if (hitElement.target != null && pierced != null) pierced.Add(hitElement.target);
                    }

                    GameEntity target = hitElement.target;
                    // A hit is dropped if the target is gone, dead, has no health or is not an
                    // enemy, or if the attacker lacks Attacker stats.
                    if (target == null || !target.isEnabled || target.isDead || !target.hasHealth || !attacker.hasAttacker
                        || !BattleUtils.IsMyEnemy(attacker, target))
                        continue;

                    // Damage = base * multiplier + add, then scaled by the target's resistance.
                    double damage = attacker.attacker.damage;
                    // Example: base 10, multiplier 1.5 and add 2 give 17; a resistance of 0.5 then
                    // makes 8.5.
                    if (attacker.hasDamageModifier)
                    {
                        damage = damage * attacker.damageModifier.multiplier + attacker.damageModifier.add;
                    }
                    if (target.hasHealthResistance)
                    {
                        damage *= target.healthResistance.value;
                    }

                    // The list is created on the first hit only, so several hits in one frame,
                    // from any attackers, collect in one list.
                    if (!target.hasDamage)
                    {
                        target.AddDamage(new List<Tuple<GameEntity, double>>());
                    }
                    target.damage.list.Add(new Tuple<GameEntity, double>(attacker, damage));
                    AppServices.Audio.PlayEffect("hit");
                }
            }
        }

        public void Cleanup()
        {
            // A snapshot is needed because RemoveHit drops each attacker from hitGroup.
            foreach (GameEntity attacker in hitGroup.GetEntities())
            {
                attacker.RemoveHit();
            }
        }

        GameEntity FindEnemyAt(GameEntity attacker, Vector2 position, HashSet<GameEntity> excluded)
        {
            GameEntity closest = null;
            // Starting at the squared radius means only units within HIT_RADIUS qualify; with <=,
            // a later unit at the same distance replaces an earlier one.
            float min = HIT_RADIUS * HIT_RADIUS;
            foreach (GameEntity unit in unitGroup)
            {
                if (!BattleUtils.IsMyEnemy(attacker, unit) || (excluded != null && excluded.Contains(unit)))
                    continue;

                Vector2 unitPosition = unit.hasView ? (Vector2)unit.view.controller.position : (Vector2)unit.position.value;
                float distance = (unitPosition - position).sqrMagnitude;
                if (distance <= min)
                {
                    min = distance;
                    closest = unit;
                }
            }
            return closest;
        }
    }
}
