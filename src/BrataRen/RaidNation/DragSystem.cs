/*
 * Moves the held entity with the finger while something is picked up. Each finger-held input
 * becomes a world position a screen-scaled distance above the touch. That position is clamped to
 * the entity's drag area and written to the entity, and then the input is flagged for destruction.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace BrataRen.RaidNation
{
    public class DragSystem : ReactiveSystem<InputEntity>
    {
        private readonly GameContext context;
        
        public DragSystem(Contexts contexts) : base(contexts.input)
        {
            context = contexts.game;
        }

        protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
        {
            return context.CreateCollector(InputMatcher.FingerSet);
        }

        protected override bool Filter(InputEntity entity)
        {
            return entity.hasFingerSet && context.isPickUp;
        }

        protected override void Execute(List<InputEntity> entities)
        {
            // Runs from the last input to the first, so the first input in the list sets the final
            // position.
            for (int i = entities.Count - 1; i >= 0; i--)
            {
                var entity = entities[i];
                var pickUpEntity = context.pickUpEntity;
                Vector2 position = entity.fingerSet.finger.ScreenPosition;
                // Scales the 85-pixel lift by screen height over the reference height; at twice
                // the reference height the lift is 170 pixels.
                var heightScale = Screen.height / Constants.Game.REFERENCE_RESOLUTION.y;
                position = context.camera.comp.ScreenToWorldPoint(position + new Vector2(0, 85 * heightScale));
                position = CheckBounds(pickUpEntity, position);
                pickUpEntity.ReplacePosition(position);
                entity.isInputDestroy = true;
            }
        }

        private Vector2 CheckBounds(GameEntity entity, Vector2 position)
        {
            var area = entity.draggable.area;
            var size = entity.draggable.size;
            var offset = entity.draggable.offset;

            Vector2 min = (Vector2)area.position.value - area.area.size / 2f;
            Vector2 max = (Vector2)area.position.value + area.area.size / 2f;

            // Unit groups are not clamped on the left, so they can be dragged past the area's left
            // edge, where PutDownSystem removes them once x is 0 or less.
            if (!entity.hasUnitGroup)
            {
                if (position.x < min.x + size.x / 2 - offset.x)
                {
                    position.x = min.x + size.x / 2 - offset.x;
                }
            }

            if (position.x > max.x - size.x / 2 - offset.x)
            {
                position.x = max.x - size.x / 2 - offset.x;
            }

            if (position.y < min.y + size.y / 2 - offset.y)
            {
                position.y = min.y + size.y / 2 - offset.y;
            }

            if (position.y > max.y - size.y / 2 - offset.y)
            {
                position.y = max.y - size.y / 2 - offset.y;
            }

            return position;
        }
    }
}
