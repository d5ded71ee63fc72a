/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;
using UnityEngine;

public interface IScaleListener
{
    /// <summary>
    /// Scale as a Vector3 with one factor per axis; (1,1,1) is unscaled.
    /// </summary>
    void OnScale(GameEntity entity, Vector3 value);
}
