/*
 * Spends the Attack flag of ranged units each frame by creating one projectile entity per attack.
 * Each projectile is placed at the shooter, on the shooter's side, and carries the target's
 * position at that moment; nothing here moves the projectile.
 */
using Entitas;
using BrataRen.RaidNation.Services;
using UnityEngine;

namespace BrataRen.RaidNation.Battle
{
    /// <summary>
    /// Carries out the Attack of ranged units: a projectile flies from the unit to where its
    /// target stands, of the kind RangedAttackConfig.projectileType names (0 normal, 1 piercing,
    /// 2 multi-target).
    /// </summary>
    public class RangedAttackSystem : IInitializeSystem, IExecuteSystem
    {
        /// <summary>
        /// Any other projectileType, 0 included, takes the normal path.
        /// </summary>
        const int PIERCING_PROJECTILE = 1;
        const int MULTI_TARGET_PROJECTILE = 2;

        GameContext gameContext;
        IGroup<GameEntity> attackGroup;

        public RangedAttackSystem(Contexts contexts)
        {
            gameContext = contexts.game;
        }

        public void Initialize()
        {
            attackGroup = gameContext.GetGroup(GameMatcher.AllOf(GameMatcher.Attack, GameMatcher.RangedAttack));
        }

        public void Execute()
        {
            var units = attackGroup.GetEntities();
            foreach (var unit in units)
            {
                // The flag is cleared first, so one Attack yields at most one projectile.
                unit.isAttack = false;

                GameEntity target = unit.hasTarget ? unit.target.entity : null;
                // Both views are required because the positions come from them; the attack is
                // spent even when it is skipped.
                if (target == null || target.isDead || !unit.hasView || !target.hasView)
                    continue;

                RangedAttackConfig config = unit.GetConfigEntity().rangedAttackConfig;
                Vector2 startPosition = unit.view.controller.position;
                // The target's position is captured once here and stored in the projectile.
                Vector2 targetPosition = target.view.controller.position;

                GameEntity projectile = gameContext.CreateEntity();
                projectile.AddPosition(startPosition);
                projectile.AddRotation(Quaternion.identity);
                projectile.AddProjectile(unit, startPosition, targetPosition, 0);
                // Copying the side flags puts the projectile on the shooter's side.
                projectile.isAlly = unit.isAlly;
                projectile.isEnemy = unit.isEnemy;
                // For example, projectileType 1 gives a piercing projectile with the prefab, which
                // HitSystem tracks through its piercing group.
                switch (config.projectileType)
                {
                    case PIERCING_PROJECTILE:
                        projectile.isPiercingProjectile = true;
                        projectile.AddPrefab(config.projectilePrefab);
                        break;
                    case MULTI_TARGET_PROJECTILE:
                        // Split into normal projectiles, each with the prefab, by
                        // MultiTargetProjectileSystem in this same frame.
                        projectile.isMultiTargetProjectile = true;
                        break;
                    default:
                        projectile.isNormalProjectile = true;
                        projectile.AddPrefab(config.projectilePrefab);
                        break;
                }

                AppServices.Audio.PlayRandomEffectFromGroup("range_attack");
            }
        }
    }
}
