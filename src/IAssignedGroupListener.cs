/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;
using UnityEngine;

public interface IAssignedGroupListener
{
    /// <summary>
    /// Receives the AssignedGroup values as of the event system run.
    /// </summary>
    void OnAssignedGroup(GameEntity entity, Vector2 position, GameEntity group);
}
