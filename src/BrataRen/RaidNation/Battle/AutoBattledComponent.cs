/*
 * Game-context flag component carrying no data, marking an entity as auto battled.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace BrataRen.RaidNation.Battle
{
    [Game]
    public class AutoBattledComponent : IComponent
    {
    }
}
