/*
 * Player level; LevelSystem raises it by one per level-up.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using BrataRen.RaidNation;

[Player]
[Event(false)]
public class PlayerLevelComponent : IComponent
{
    public int level;
}
