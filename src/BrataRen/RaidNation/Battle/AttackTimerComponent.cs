/*
 * Game-context component holding one float timer value for attacks.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace BrataRen.RaidNation.Battle
{
    [Game]
    public class AttackTimerComponent : IComponent
    {
        public float value;
    }
}
