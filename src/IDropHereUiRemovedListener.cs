/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface IDropHereUiRemovedListener
{
    /// <summary>
    /// Removal counterpart of IDropHereUiListener.
    /// </summary>
    void OnDropHereUiRemoved(UiEntity entity);
}
