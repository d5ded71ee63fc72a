/*
 * Ranged setup: the projectilePrefab to spawn, a heightMultiplier, and the projectileType choosing
 * how RangedAttackSystem builds projectiles.
 */
using Entitas;

namespace BrataRen.RaidNation.Battle
{
    [Config]
    public class RangedAttackConfig : IComponent
    {
        public string projectilePrefab;
        public float heightMultiplier;
        public int projectileType;
    }
}
