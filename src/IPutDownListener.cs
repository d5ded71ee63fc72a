/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface IPutDownListener
{
    /// <summary>
    /// Takes only the entity; this is the counterpart of IPickUpListener.
    /// </summary>
    void OnPutDown(GameEntity entity);
}
