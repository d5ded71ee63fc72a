/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;
using UnityEngine;

public interface IRotationListener
{
    /// <summary>
    /// A Quaternion, not Euler angles; convert before comparing in degrees.
    /// </summary>
    void OnRotation(GameEntity entity, Quaternion rotation);
}
