/*
 * Game-context component holding one flag, isUp, for each cloud entity.
 */
using Entitas;

namespace BrataRen.RaidNation.Features.Camera.Components
{
    [Game]
    public class CloudComponent : IComponent
    {
        public bool isUp; 
    }
}
