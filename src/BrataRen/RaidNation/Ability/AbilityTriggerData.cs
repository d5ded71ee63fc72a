using System.Collections.Generic;

namespace BrataRen.RaidNation.Ability
{
    /// <summary>
    /// What a trigger does when it fires: the effects in add are applied, the live effects in
    /// remove are ended.
    /// </summary>
    public class AbilityTriggerData
    {
        public List<EffectData> add = new List<EffectData>();
        public List<EffectEntity> remove = new List<EffectEntity>();
    }
}
