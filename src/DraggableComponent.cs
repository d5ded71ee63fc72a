/*
 * Drag limits: the area entity to stay within, plus the size and offset used for clamping.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using BrataRen.RaidNation;
using UnityEngine;

[Game]
[Event(true)]
public class DraggableComponent : IComponent
{
    public GameEntity area;
    public Vector2 offset;
    public Vector2 size;
}
