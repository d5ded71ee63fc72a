/*
 * Effect-context component holding the from and to points of a move.
 */
using Entitas;
using UnityEngine;

namespace BrataRen.RaidNation.Effect
{
    [Effect]
    public class MoveEffectComponent : IComponent
    {
        public Vector2 from;
        public Vector2 to;
    }
}
