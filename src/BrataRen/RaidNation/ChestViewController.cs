/*
 * Drives a chest's physics body from entity events. Physics is off while the chest is picked up
 * and back on when it is released or shown. The collider is resized from draggable data, and the
 * drop event plays an animation and marks the chest dropped. The body is fetched in
 * RegisterListeners before the listeners are added.
 */
using BrataRen.RaidNation.Services;
using Nakama;
using UnityEngine;

namespace BrataRen.RaidNation
{
    public class ChestViewController : BrataRen.Prototype.BaseViewController, IPickUpListener, IPickUpRemovedListener, IDraggableListener,
        IDropChestListener
    {
        
        private PhysicsBody body;
        public override void Show(bool animated)
        {
            gameObject.SetActive(true);
            body.SetSimulated(true);
        }

        public override void RegisterListeners(GameEntity e)
        {
            // Set before the listeners are added, so handlers can use the body.
            body = GetComponent<PhysicsBody>();
            base.RegisterListeners(e);
            e.AddPickUpListener(this);
            e.AddPickUpRemovedListener(this);
            e.AddDraggableListener(this);
            e.AddDropChestListener(this);

        }
        public void OnPickUp(GameEntity entity)
        {
            body.SetSimulated(false);
            
        }

        public void OnPickUpRemoved(GameEntity entity)
        {
            body.SetSimulated(true);
        }

        public void OnDraggable(GameEntity entity, GameEntity area, Vector2 offset, Vector2 size)
        {
            // Fetched again before resizing the collider to the given size and offset.
            body = GetComponent<PhysicsBody>();
            body.SetCollider(size, offset);

        }

        public void OnDropChest(GameEntity entity)
        {
            // Assigns the inherited animator field before Animate("drop") runs.
            animator = gameObject.GetComponentInChildren<Animator>();
            Animate("drop");
            entity.chest.isDropped = true;

        }
    }
}
