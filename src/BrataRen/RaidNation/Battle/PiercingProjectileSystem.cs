/*
 * Moves piercing projectiles in a straight line and reports a hit at every step. Each frame it
 * advances the projectile's timer and places it along a 20-unit line from its start toward its
 * stored target. It also turns the projectile to face its motion and appends a hit at its position
 * to the owner's hit list. The projectile is destroyed once the full line has been travelled.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;

namespace BrataRen.RaidNation.Battle
{
    [Game]
    public class PiercingProjectileComponent : IComponent
    {
    }

    public class PiercingProjectileSystem : IInitializeSystem, IExecuteSystem
    {
        private GameContext gameContext;

        private IGroup<GameEntity> projectileGroup;

        public PiercingProjectileSystem(Contexts contexts)
        {
            gameContext = contexts.game;
        }

        public void Initialize()
        {
            projectileGroup = gameContext.GetGroup(GameMatcher.AllOf(GameMatcher.Projectile, GameMatcher.PiercingProjectile));
        }

        public void Execute()
        {
            GameEntity[] projectiles = projectileGroup.GetEntities();
            foreach (GameEntity p in projectiles)
            {
                ProjectileComponent projectile = p.projectile;
                Vector2 currentPosition = p.position.value;
                // ProjectileComponent is a class, so this adds to the stored timer in place
                // without replacing the component.
                projectile.timer += Services.GameServices.Time.DeltaTime;

                Vector2 startPosition = p.projectile.startPosition;
                Vector2 targetPosition = p.projectile.targetPosition;

                // Create line
                Vector2 direction = targetPosition - startPosition;
                Vector2 normalized = direction / direction.magnitude;
                // The target only gives the direction: the path always ends 20 units from the
                // start, whether that is past the target or short of it.
                targetPosition = normalized * 20 + startPosition;

                // Despite its name, this is the flight time in seconds: 20 / 12 ≈ 1.67, so the
                // projectile covers 12 units per second.
                float speed = (targetPosition - startPosition).magnitude / 12f;
                Vector2 newPos = (targetPosition - startPosition) / speed * projectile.timer + startPosition;
                p.ReplacePosition(newPos);

                Vector2 difference = newPos - currentPosition;
                // Facing follows this frame's displacement.
                float angle = Mathf.Atan2(difference.y, difference.x) * Mathf.Rad2Deg;
                Quaternion rotation = Quaternion.AngleAxis(angle, Vector3.forward);
                p.ReplaceRotation(rotation);

                // Add Hit to owner
                GameEntity owner = projectile.owner;
                if (owner != null && owner.isEnabled)
                {
                    HitElement hitElement = new HitElement();
                    hitElement.target = null;
                    hitElement.position = p.position.value;

                    // Hits pile up in the owner's list, one per frame while the owner is enabled.
                    // ReplaceHit re-sets the component so the change is raised.
                    if (!owner.hasHit)
                    {
                        List<HitElement> list = new List<HitElement>();
                        list.Add(hitElement);
                        owner.AddHit(list);
                    }
                    else
                    {
                        List<HitElement> list = owner.hit.hitElements;
                        list.Add(hitElement);
                        owner.ReplaceHit(list);
                    }
                }

                // Destroy
                if (projectile.timer / speed >= 1)
                {
                    // The last hit is added before destruction, on the frame when the timer
                    // reaches the flight time.
                    p.isDestroyed = true;
                }
            }
        }
    }


}
