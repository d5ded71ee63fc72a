/*
 * Effect-context component holding a knockback force and a base direction vector.
 */
using Entitas;
using UnityEngine;

namespace BrataRen.RaidNation.Effect
{
    [Effect]
    public class KnockbackComponent : IComponent
    {
        public float force;
        public Vector2 baseDirection;
    }
}
