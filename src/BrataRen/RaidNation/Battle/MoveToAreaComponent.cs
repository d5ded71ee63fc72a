using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace BrataRen.RaidNation.Battle
{
    [Game, Unique]
    public class MoveToAreaComponent : IComponent
    {
        /// <summary>
        /// True when heading to battle; false when leaving the battle area for camp.
        /// </summary>
        public bool isFight;
        public float timer;
    }

    [Game, Unique]
    public class MoveToAreaSpeedComponent : IComponent
    {
        public float speed;
    }
}
