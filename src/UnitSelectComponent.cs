/*
 * Game component carrying a unit type string and a Vector3 position.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;

[Game]
public class UnitSelectComponent : IComponent
{
    public string type;
    public Vector3 position;
}
