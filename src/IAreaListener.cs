/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;
using UnityEngine;

public interface IAreaListener
{
    /// <summary>
    /// Receives the Area values as of the event system run.
    /// </summary>
    void OnArea(GameEntity entity, Vector2 size);
}
