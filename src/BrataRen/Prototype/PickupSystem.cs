/*
 * Reacts to finger-down input; only presses that are outside GUI while nothing is held pass the
 * filter. A helper finds the first draggable, not-yet-held entity under a pressed finger.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.Unity;
using BrataRen.RaidNation;
using UnityEngine;

namespace BrataRen.Prototype
{
    public class PickupSystem : ReactiveSystem<InputEntity>
    {
        private GameContext context;
        
        public PickupSystem(Contexts contexts) : base(contexts.input)
        {
            context = contexts.game;
        }

        protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
            => context.CreateCollector(InputMatcher.FingerDown);

        protected override bool Filter(InputEntity entity) => !context.isPickUp && !entity.fingerDown.finger.IsOverGui;

        protected override void Execute(List<InputEntity> entities)
        {
        }

        /// <summary>
        /// Checks each input in order, within 0.2 world units of its world position, and returns
        /// the first linked entity that has Draggable and is not held, or null when none match.
        /// </summary>
        private GameEntity TryGetPickUpObject(List<InputEntity> entities)
        {
            foreach (var entity in entities)
            {
                var mousePosition = entity.fingerDown.finger.GetWorldPosition();
                var collidersFound = Physics2D.OverlapCircleAll(mousePosition, 0.2f);

                foreach (var collider in collidersFound)
                {
                    var entityLink = collider.transform.GetComponent<EntityLink>();
                    if(!entityLink) continue;
                    var gameEntity = ((GameEntity) entityLink.entity);
                    if (gameEntity.hasDraggable && !gameEntity.isPickUp)
                    {
                        return gameEntity;
                    }
                }
            }

            return null;
        }
    }
}
