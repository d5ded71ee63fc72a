/*
 * Game-context command asking AddAbilitySystem to attach one configured ability to an owner
 * entity.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace BrataRen.RaidNation.Ability
{
    [Game]
    public class AddAbilityCmd : IComponent
    {
        public GameEntity owner;
        public string id;
        public int level;
        public int rarity;
    }
}
