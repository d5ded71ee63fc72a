/*
 * Effect-context component holding a flag for whether teleporting has happened.
 */
using Entitas;

namespace BrataRen.RaidNation.Effect
{
    [Effect]
    public class TeleportComponent : IComponent
    {
        public bool isTeleported;
    }
}
