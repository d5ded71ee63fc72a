using Entitas;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;

/// <summary>
/// Unique game-context component holding a Unity Camera reference, so only one entity carries it.
/// </summary>
[Game, Unique]
public class CameraComponent : IComponent
{
    public Camera comp;
}
