/*
 * Wraps the Rigidbody2D and CapsuleCollider2D that RequireComponent guarantees on the same object.
 * Each public method calls Init on first use, so the components are cached lazily, whichever call
 * comes first. Callers toggle simulation, set velocity, move by a per-second step, resize the
 * capsule, switch kinematic mode or set drag.
 */
using UnityEngine;

namespace BrataRen.RaidNation
{
    [RequireComponent(typeof(CapsuleCollider2D))]
    [RequireComponent(typeof(Rigidbody2D))]
    public class PhysicsBody : MonoBehaviour
    {
        private Rigidbody2D _rigidbody2D;
        private CapsuleCollider2D _collider2D;

        /// <summary>
        /// Stays false until the first public call runs Init.
        /// </summary>
        private bool isInitialized = false;

        private void Init()
        {
            _rigidbody2D = GetComponent<Rigidbody2D>();
            _collider2D = GetComponent<CapsuleCollider2D>();
            isInitialized = true;
        }
        
        public void SetSimulated(bool isSimulated)
        {
            if (!isInitialized)
            {
                Init();
            }

            _rigidbody2D.simulated = isSimulated;
            // The collider is toggled together with simulation.
            _collider2D.enabled = isSimulated;
        }
        
        public void SetVelocity(float x, float y)
        {
            if (!isInitialized)
            {
                Init();
            }

            _rigidbody2D.velocity = new Vector2(x, y);
        }


        public void MoveTo(float x, float y)
        {
            if (!isInitialized)
            {
                Init();
            }

            // x and y act as units per second scaled by frame time, e.g. (2, 0) with delta 0.5
            // moves 1 unit right.
            _rigidbody2D.MovePosition(transform.position +
                                      new Vector3(x, y) * RaidNation.Services.GameServices.Time.DeltaTime);
        }

        public void SetCollider(Vector2 size, Vector2 offset)
        {
            if (!isInitialized)
            {
                Init();
            }

            _collider2D.size = size;
            _collider2D.offset = offset;
            
            // The capsule lies along its longer side; equal sides give Vertical.
            if (_collider2D.size.x > _collider2D.size.y)
            {
                _collider2D.direction = CapsuleDirection2D.Horizontal;
            }
            else
            {
                _collider2D.direction = CapsuleDirection2D.Vertical;
            }
        }

        public void SetKinematic(bool isKinematic)
        {
            if (!isInitialized)
            {
                Init();
            }

            _rigidbody2D.isKinematic = isKinematic;
        }

        public void SetMass(float mass)
        {
            if (!isInitialized)
            {
                Init();
            }

            // The value is applied as the rigidbody's linear drag.
            _rigidbody2D.drag = mass;
        }
    }
}
