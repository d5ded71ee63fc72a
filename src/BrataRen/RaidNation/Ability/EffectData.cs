using System.Collections.Generic;

namespace BrataRen.RaidNation.Ability
{
    /// <summary>
    /// One effect of an ability, as a column of its AbilityConfig row: the effect id, whom it
    /// targets, its parameters, the trigger that ends it and the vfx keys of both sides.
    /// </summary>
    public class EffectData
    {
        public string id;
        public string target;
        public Dictionary<string, string> data;
        public string removeTrigger;
        public string affectorVfx;
        public string affectedVfx;
        public bool stack;
    }
}
