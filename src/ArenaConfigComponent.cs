/*
 * Config data for one arena level, read when the arena ladder is built.
 */
using Entitas;

[Config]
public class ArenaConfigComponent : IComponent
{
    public int requiredTrophies;
    public string asset;
    public int level;
    public int campSize;
}
