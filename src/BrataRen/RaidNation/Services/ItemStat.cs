/*
 * Item stat modifier: the target attribute, a flat add and a percentage with its hasPct flag;
 * StatModifyType names those two kinds.
 */
using Newtonsoft.Json;

namespace BrataRen.RaidNation.Services
{
    public struct ItemStat
    {
        public StatAttribute attribute;
        public bool          hasPct;
        public float         pct;
        public float         add;
    }

    public enum StatAttribute
    {
        HP,
        ATK,
        AT,
        SPD,
        DEF,
        RNG
    }

    public enum StatModifyType
    {
        PCT,
        ADD,
    }
}
