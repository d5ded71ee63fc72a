/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;
using UnityEngine;

public interface IDraggableListener
{
    /// <summary>
    /// Receives the Draggable values as of the event system run.
    /// </summary>
    void OnDraggable(GameEntity entity, GameEntity area, Vector2 offset, Vector2 size);
}
