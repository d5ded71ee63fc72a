/*
 * Item config: an ability id, xp addition, upgrade point and gold value arrays, a maximum level, a
 * rarity and a weight.
 */
using Entitas;

namespace BrataRen.RaidNation.Features.Item.Components
{
    [Config]
    public class ItemConfigComponent : IComponent
    {
        public string abilityId;
        public float[] xpAddition;
        public int[] upgradePoint;
        public int maxLevel;
        public int rarity;
        public int weight;
        public int[] goldValue;
    }
}
