/*
 * Core effect data: who applies it, who receives it, the string parameters read by
 * EffectExtensions, and the willBeRemoved flag that EffectSystem checks.
 */
using System.Collections.Generic;

namespace BrataRen.RaidNation.Effect
{
    using Entitas;

    [Effect]
    public class EffectComponent : IComponent
    {
        public GameEntity effectorEntity;
        public GameEntity effectedEntity;
        public Dictionary<string, string> effectData;
        public bool willBeRemoved;
        public string affectorVfx;
        public string affectedVfx;
    }

}
