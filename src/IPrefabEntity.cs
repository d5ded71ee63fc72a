/* Generated code. Do not modify! */

using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Entity contract for a prefab component set by a name string; hasPrefab reports its presence.
/// </summary>
public interface IPrefabEntity
{
    PrefabComponent prefab { get; }
    bool hasPrefab { get; }

    void AddPrefab(string newName);
    void ReplacePrefab(string newName);
    void RemovePrefab();
}
