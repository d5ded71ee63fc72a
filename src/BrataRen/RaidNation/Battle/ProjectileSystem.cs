/*
 * Flies normal projectiles along a curved path from their start to their target and reports a
 * single hit on arrival. Each frame it advances the timer and builds a three-point curve whose
 * middle point is lifted off the straight line. It places the projectile on that curve through
 * Easing.BezierTween and turns it to face its movement. Once the flight time is up, a hit at the
 * final position goes to the owner's hit list and the projectile is destroyed.
 * NormalProjectileComponent only tags the projectiles this system moves.
 */
using Entitas;
using System.Collections.Generic;
using BrataRen.RaidNation.Features.Item.Components;
using BrataRen.RaidNation.Services;
using UnityEngine;

namespace BrataRen.RaidNation.Battle
{
    [Game]
    public class NormalProjectileComponent : IComponent
    {
        public NormalProjectileComponent()
        {
        }
    }

    [Game]
    public class ProjectileComponent : IComponent
    {
        /// <summary>
        /// The entity that fired the projectile; it receives the hit elements.
        /// </summary>
        public GameEntity owner;
        public Vector2 startPosition;
        public Vector2 targetPosition;
        /// <summary>
        /// Seconds since launch, advanced in place each frame by the projectile systems.
        /// </summary>
        public float timer;
    }

    public class ProjectileSystem : IInitializeSystem, IExecuteSystem
    {
        GameContext gameContext;

        IGroup<GameEntity> projectileGroup;

        public ProjectileSystem(Contexts contexts)
        {
            gameContext = contexts.game;
        }

        public void Initialize()
        {
            projectileGroup = gameContext.GetGroup(GameMatcher.AllOf(GameMatcher.Projectile, GameMatcher.NormalProjectile));
        }

        public void Execute()
        {
            GameEntity[] projectiles = projectileGroup.GetEntities();

            foreach (GameEntity p in projectiles)
            {
                ConfigEntity config = ConfigManager.GetConfigEntity(p.projectile.owner);

                ProjectileComponent projectile = p.projectile;
                Vector2 currentPosition = p.position.value;

                projectile.timer += GameServices.Time.DeltaTime;

                Vector2 startPosition = p.projectile.startPosition;
                Vector2 targetPosition = p.projectile.targetPosition;

                Vector2 middlePosition = (targetPosition + startPosition) / 2;
                // Height and width are absolute spans, so the offset below has a non-negative y
                // before heightMultiplier is applied.
                float height = Mathf.Max(targetPosition.y, startPosition.y) - Mathf.Min(targetPosition.y, startPosition.y);
                float width = Mathf.Max(targetPosition.x, startPosition.x) - Mathf.Min(targetPosition.x, startPosition.x);

                Vector2 slope = new Vector2(-height, width);
                // The lift is scaled by how horizontal the shot is: a flat shot gets the full
                // heightMultiplier and a vertical one gets none. With width 3 and height 4, the
                // offset is (-0.8, 0.6) * heightMultiplier * 0.6.
                float slopeX = Mathf.Abs(slope.normalized.y);
                slope = slope.normalized * config.rangedAttackConfig.heightMultiplier;
                middlePosition += slope * slopeX;


                // This is the flight time in seconds, distance / 12, so a 6-unit shot takes 0.5 s.
                float speed = (targetPosition - startPosition).magnitude / 12f;

                Vector2[] points = new Vector2[]
                {
                    targetPosition,
                    middlePosition,
                    startPosition
                };

                Vector2 newPos = Easing.BezierTween(points, projectile.timer, speed, Easing.Functions.Linear);
                p.ReplacePosition(newPos);

                Vector2 difference = newPos - currentPosition;
                float angle = Mathf.Atan2(difference.y, difference.x) * Mathf.Rad2Deg;
                Quaternion rotation = Quaternion.AngleAxis(angle, Vector3.forward);
                p.ReplaceRotation(rotation);

                // Add Hit to owner
                if (projectile.timer / speed >= 1)
                {
                    // Arrival is when the timer reaches the flight time. The hit carries no
                    // target, only the landing position.
                    GameEntity owner = projectile.owner;
                    if (owner != null && owner.isEnabled)
                    {
                        HitElement hitElement = new HitElement();
                        hitElement.target = null;
                        hitElement.position = p.position.value;
                        if (!owner.hasHit)
                        {
                            List<HitElement> list = new List<HitElement>();
                            list.Add(hitElement);
                            owner.AddHit(list);
                        }
                        else
                        {
                            // An existing list is extended and re-set with ReplaceHit so the
                            // change is raised.
                            List<HitElement> list = owner.hit.hitElements;
                            list.Add(hitElement);
                            owner.ReplaceHit(list);
                        }
                    }

                    // The projectile is destroyed on arrival even when the owner is gone or
                    // disabled.
                    p.isDestroyed = true;
                }
            }
        }
    }


}
