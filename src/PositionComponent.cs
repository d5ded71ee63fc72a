/*
 * Game-context component holding one Vector3 position, marked for Self-target events.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;

[Game, Event(EventTarget.Self)]
public class PositionComponent : IComponent
{
    public Vector3 value;
}
