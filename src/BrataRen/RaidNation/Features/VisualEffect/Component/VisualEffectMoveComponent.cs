/*
 * Game-context component holding a visual effect's start and target positions, plus timer and
 * speed values; it has no logic.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;

namespace BrataRen.RaidNation.Features.VisualEffect.Component
{
    [Game]
    public class VisualEffectMoveComponent : IComponent
    {
        public Vector2 targetPosition;
        public Vector2 startPosition;
        public float timer;
        public float speed;
    }
}
