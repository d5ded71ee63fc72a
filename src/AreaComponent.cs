/*
 * Entitas game-context component holding a 2D size, raising per-entity change events.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;

[Game, Event(EventTarget.Self)]
public class AreaComponent: IComponent
{
    public Vector2 size;
}
