using UnityEngine;

namespace BrataRen.RaidNation.Battle
{
    /// <summary>
    /// One landed hit: the entity hit, if any, and where it landed.
    /// </summary>
    public class HitElement
    {
        public GameEntity target;
        public Vector2 position;
    }
}
