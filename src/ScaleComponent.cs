/*
 * Game-context component holding one Vector3 scale, marked for Self-target events.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;

[Game, Event(EventTarget.Self)]
public class ScaleComponent : IComponent
{
    public Vector3 value;
}
