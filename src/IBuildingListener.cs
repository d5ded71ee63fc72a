/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface IBuildingListener
{
    /// <summary>
    /// Receives the Building values as of the event system run.
    /// </summary>
    void OnBuilding(GameEntity entity, int position);
}
