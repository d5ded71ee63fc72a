/*
 * Game-context component holding one Quaternion rotation, marked for Self-target events.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;

[Game, Event(EventTarget.Self)]
public class RotationComponent : IComponent
{
    public Quaternion rotation;
}
