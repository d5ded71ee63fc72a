/*
 * Game-context component storing one prefab name string, also marked with Config.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game, Config]
public class PrefabComponent : IComponent
{
    public string name;
}
