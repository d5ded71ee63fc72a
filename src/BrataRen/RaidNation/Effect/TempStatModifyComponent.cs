/*
 * Effect-context component pairing a stat attribute type with its stat modifier data.
 */
using Entitas;
using BrataRen.RaidNation.Services;

namespace BrataRen.RaidNation.Effect
{
    [Effect]
    public class TempStatModifyComponent : IComponent
    {
        public StatAttribute type;
        public StatModifierData data;
    }
}
