/*
 * Turns each newly added multi-target projectile marker into a volley of normal projectiles. When
 * an entity gains both the projectile and multi-target components, the collector records it.
 * Execute then looks for enemies of the projectile within a radius of 2 around the owner's current
 * target, spreads the volley across them, spawns normal projectiles from the owner's position and
 * destroys the marker. The marker itself never flies; ProjectileSystem moves what is spawned.
 */
using Entitas;
using BrataRen.RaidNation.Features.Item.Components;
using BrataRen.RaidNation.Services;
using Entitas.Unity;
using UnityEngine;

namespace BrataRen.RaidNation.Battle
{
    [Game]
    public class MultiTargetProjectileComponent : IComponent
    {
        public MultiTargetProjectileComponent()
        {
        }
    }

    public class MultiTargetProjectileSystem : IInitializeSystem, IExecuteSystem, ITearDownSystem
    {
        GameContext gameContext;

        IGroup<GameEntity> projectileGroup;
        ICollector<GameEntity> projectileCollector;

        Collider2D[] targetColliders;
        GameEntity[] targetEntities;
        int targetCounter;

        public MultiTargetProjectileSystem(Contexts contexts)
        {
            gameContext = contexts.game;
        }

        public void Initialize()
        {
            projectileGroup = gameContext.GetGroup(
                GameMatcher.AllOf(GameMatcher.Projectile, GameMatcher.MultiTargetProjectile));

            // Collecting on Added only means each marker is handled once.
            projectileCollector = projectileGroup.CreateCollector(GroupEvent.Added);

            // The overlap buffer holds 10 colliders, so at most 10 nearby colliders are looked at
            // per marker.
            targetColliders = new Collider2D[10];
            targetEntities = new GameEntity[Constants.Game.MULTI_TARGET_PROJECTILE_AMOUNT];
        }

        public void Execute()
        {
            // Destroy projectiles
            if (projectileCollector.count > 0)
            {
                var entities = projectileCollector.GetCollectedEntities<GameEntity>();
                foreach (GameEntity p in entities)
                {
                    // The owner's config supplies the prefab for the spawned projectiles.
                    ConfigEntity config = ConfigManager.GetConfigEntity(p.projectile.owner);

                    Vector2 pos = (Vector2)p.projectile.owner.view.controller.position;
                    Vector2 tpos = (Vector2)p.projectile.owner.target.entity.view.controller.position;

                    // The search is centred on the owner's target, not on the marker's own
                    // position.
                    int colliderCount = Physics2D.OverlapCircleNonAlloc(tpos, 2f, targetColliders);
                    targetCounter = 0;

                    // This clears entries left by the previous marker, since the array is shared
                    // across markers.
                    for (int i = 0; i < Constants.Game.MULTI_TARGET_PROJECTILE_AMOUNT; i++)
                    {
                        targetEntities[i] = null;
                    }

                    for (int i = 0; i < colliderCount; i++)
                    {
                        var entityLink = targetColliders[i].gameObject.GetEntityLink();
                        // Colliders without an entity link are skipped, and only enemies of the
                        // projectile are kept.
                        if (!entityLink) continue;

                        GameEntity entity = (GameEntity)entityLink.entity;
                        if (BattleUtils.IsMyEnemy(p, entity))
                        {
                            targetEntities[targetCounter] = entity;
                            targetCounter++;

                            if (targetCounter >= Constants.Game.MULTI_TARGET_PROJECTILE_AMOUNT)
                                break;
                        }
                    }

                    for (int i = 0; i < Constants.Game.MULTI_TARGET_PROJECTILE_AMOUNT; i++)
                    {
                        Vector2 targetPos = tpos;
                        if (targetCounter > 0)
                        {
                            // Targets are used in turn: with 3 projectiles and 2 targets found,
                            // they aim at targets 0, 1, 0. With none found, all of them aim at the
                            // owner's target position.
                            GameEntity targetEntity = targetEntities[i % targetCounter];
                            targetPos = (Vector2)targetEntity.view.controller.position;
                        }
                        GameEntity projectileEntity = gameContext.CreateEntity();
                        projectileEntity.AddPosition(pos);
                        projectileEntity.AddRotation(Quaternion.identity);
                        // Start points fan out vertically by (i - 1) / 4, so i = 0, 1, 2 give
                        // offsets of -0.25, 0 and 0.25. The timer starts at 0.
                        projectileEntity.AddProjectile(p.projectile.owner, pos + new Vector2(0f, ((float)i - 1) / 4f), targetPos, 0);
                        projectileEntity.isNormalProjectile = true;
                        projectileEntity.AddPrefab(config.rangedAttackConfig.projectilePrefab);
                        // Side flags are copied from the owner so the new projectiles belong to
                        // its side.
                        projectileEntity.isAlly = p.projectile.owner.isAlly;
                        projectileEntity.isEnemy = p.projectile.owner.isEnemy;
                    }

                    p.isDestroyed = true;
                }

                // Clearing after the loop stops the same markers from being handled again next
                // frame.
                projectileCollector.ClearCollectedEntities();
            }
        }

        public void TearDown()
        {
            // Deactivating stops further collection, and clearing drops anything already gathered.
            projectileCollector.Deactivate();
            projectileCollector.ClearCollectedEntities();
        }
    }


}
