/*
 * Game-context command carrying one effect to run, with its owner, target entity and position.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;

namespace BrataRen.RaidNation.Ability
{
    [Game]
    public class ExecuteAbilityEffectCmd : IComponent
    {
        public GameEntity owner;
        public GameEntity target;
        public Vector2 position;
        public EffectData effect;
    }
}
