/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface ISelectItemUiListener
{
    /// <summary>
    /// Passes a single item key and no selection state.
    /// </summary>
    void OnSelectItemUi(UiEntity entity, string itemKey);
}
