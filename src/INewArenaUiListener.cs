/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface INewArenaUiListener
{
    /// <summary>
    /// The heart count arrives as an int on a UI entity.
    /// </summary>
    void OnNewArenaUi(UiEntity entity, int heart);
}
