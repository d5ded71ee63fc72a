/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface IDropHereUiListener
{
    /// <summary>
    /// Flag event; no payload.
    /// </summary>
    void OnDropHereUi(UiEntity entity);
}
