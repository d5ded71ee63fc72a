/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;
using UnityEngine;

public interface IPositionListener
{
    /// <summary>
    /// Vector3 is a struct passed by value, so changing it does not move the entity.
    /// </summary>
    void OnPosition(GameEntity entity, Vector3 value);
}
