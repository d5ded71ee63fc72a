/*
 * Config-context component holding treasure numbers: a gold reward, win and lose min/max pairs, a
 * cooldown and per-level sizes.
 */
using Entitas;

namespace BrataRen.RaidNation
{
    [Config]
    public class TreasureConfigComponent : IComponent
    {
        public int goldReward;
        public int winMin;
        public int winMax;
        public int loseMin;
        public int loseMax;
        public int cooldown;
        public int[] sizeByLevel;
    }
}
