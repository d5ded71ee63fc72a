/*
 * Per-building production state: timer seconds, storage cap and amount currently stored.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace BrataRen.RaidNation
{
    [Game, Event(true)]
    public class ResourceFactoryComponent : IComponent
    {
        public float time;
        public int capacity;
        public int storage;
    }
}
