/*
 * Config data for abilities, held as arrays: string lists for targets, effects, add and remove
 * triggers, VFX names and descriptions, arrays of string-keyed dictionaries for effect data and
 * modifier parameters, float dictionaries for level and rarity modifiers, and a stack flag array.
 */
using Entitas;
using System.Collections.Generic;

namespace BrataRen.RaidNation.Ability
{
    [Config]
    public class AbilityConfigComponent : IComponent
    {
        public string[] target;
        public string[] effects;
        public Dictionary<string, string>[] effectData;
        public Dictionary<string, string>[] levelModifierParam;
        public Dictionary<string, float>[] levelModifier;
        public Dictionary<string, string>[] rarityModifierParam;
        public Dictionary<string, float>[] rarityModifier;
        public string[] addTrigger;
        public string[] removeTrigger;
        public string[] affectorVfx;
        public string[] affectedVfx;
        public bool[] stack;
        public string[] description;
    }
}
