/*
 * Stores the multiplier and addition an attack-speed buff applied, so removal can undo them.
 */
namespace BrataRen.RaidNation.Effect
{
    using Entitas;

    [Effect]
    public class AttackSpeedBuffComponent : IComponent
    {
        public float multiplier;
        public float addition;
    }
}
