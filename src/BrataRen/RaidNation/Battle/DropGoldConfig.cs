/*
 * Config-context component holding one integer amount of gold to drop.
 */
using Entitas;

namespace BrataRen.RaidNation.Battle
{
    [Config]
    public class DropGoldConfig : IComponent
    {
        public int amount;
    }
}
