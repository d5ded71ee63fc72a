/*
 * Base view for a game entity. Once RegisterListeners links it to a GameEntity, it copies that
 * entity's position, scale and rotation onto its transform. When the entity reports destruction,
 * it hands the entity's view object back to the object pool. Physics components are looked up on
 * wake, on enable and when shown, so collider toggles and velocity changes act on whatever is
 * attached at that time. Subclasses extend RegisterListeners, Show, Hide and Reset. Animate fires
 * a trigger only when an animator has been assigned and initialised.
 */
using UnityEngine;
using Entitas.Unity;
using BrataRen.Framework.Core;
using System;

namespace BrataRen.Prototype
{
    public abstract class BaseViewController :
        MonoBehaviour,
        IViewController,
        IPositionListener,
        IScaleListener,
        IRotationListener,
        IDestroyedListener { 

        [HideInInspector]    
        public Collider2D collider;
        [HideInInspector]    
        public Rigidbody2D rigidbody;
        [HideInInspector]    
        public Animator animator;
        /// <summary>
        /// Null until RegisterListeners stores the entity whose events this view receives.
        /// </summary>
        protected GameEntity gameEntity;


        void Awake()
        {
            collider = GetComponent<Collider2D>();
            rigidbody = GetComponent<Rigidbody2D>();
		    
        }

        void OnEnable()
        {
            // Re-fetched on every enable, so the field follows the Collider2D the object carries
            // at that moment.
            collider = GetComponent<Collider2D>();   
        }

        public virtual Vector3 position 
        { 
            get {
                return transform.localPosition;
            }
            set {
                transform.localPosition = value;
            }
        }
        public virtual Vector3 scale 
        { 
            get {
                return transform.localScale;
            }
            set {
                transform.localScale = value;
            }
        }
        
        /// <summary>
        /// Does nothing when no Collider2D was found.
        /// </summary>
        public void TogglePhysics(bool isActive)
        {
            if (collider != null)
                collider.enabled = isActive;
        }

        /// <summary>
        /// Overrides must call base so that gameEntity is set and the position, scale, rotation and
        /// destroyed subscriptions are made.
        /// </summary>
        public virtual void RegisterListeners(GameEntity e)
        {
            gameEntity = e;
            e.AddPositionListener(this);
            e.AddScaleListener(this);
            e.AddRotationListener(this);
            e.AddDestroyedListener(this);
            
        }
        
        public virtual void Show(bool animated)
        {
            gameObject.SetActive(true);
            // Show re-reads the collider and enables it, undoing any earlier TogglePhysics(false).
            collider = GetComponent<Collider2D>();
            if (collider != null)
            {
                collider.enabled = true;
            }
        }

        public virtual void Hide(bool animated)
        {
            gameObject.SetActive(false);
        }
        
        protected void Animate(int trigger)
        {
            if (animator != null && animator.isInitialized)
            {
                animator.SetTrigger(trigger);
            }
        }
        
        protected void Animate(string trigger)
        {
            if (animator != null && animator.isInitialized)
            {
                animator.SetTrigger(trigger);
            }
        }
        
        /// <summary>
        /// The Unity bool check on gameObject is false once the object is destroyed, so Unlink only
        /// runs on a live object.
        /// </summary>
        public virtual void Reset()
        {
            animator = null;
            if (gameObject)
                gameObject.Unlink();
        }
        
        public virtual void SetVelocity(float x, float y)
        {
            if (rigidbody == null) rigidbody = GetComponent<Rigidbody2D>(); 

            Vector2 velocity = rigidbody.velocity;

            // Velocity is written only when an axis differs by more than 0.01. A current (1.000,
            // 2) against a target (1.005, 2) is left untouched, while a target of (1.02, 2)
            // replaces it.
            if (Math.Abs(velocity.x - x) > 0.01f || Math.Abs(velocity.y - y) > 0.01f)
            {
                velocity.Set(x, y);
                rigidbody.velocity = velocity;
            } 
        }
        
        public virtual void MoveTo(float x, float y)
        {
            
        }

        public virtual void OnPosition(GameEntity entity, Vector3 value)
        {
            // Position and scale are applied as local values, matching the position and scale
            // properties.
            transform.localPosition = value;
        }
        public virtual void OnScale(GameEntity entity, Vector3 value)
        {
            transform.localScale = value;
        }

        public virtual void OnRotation(GameEntity entity, Quaternion rotation)
        {
            // Rotation is set in world space, unlike position and scale.
            transform.rotation = rotation;
        }

        public virtual void OnDestroyed(GameEntity entity)
        {
            // Reset runs first so the object is unlinked and its animator cleared before it goes
            // back to the pool.
            Reset();
            ObjectPool.GetInstance().ReturnObject(entity.view.controller.gameObject);
        }
        
        /// <summary>
        /// Explicit interface member that exposes the component's GameObject through
        /// IViewController.
        /// </summary>
        GameObject IViewController.gameObject
        { 
            get { return gameObject; } 
        }
    
    }
}
