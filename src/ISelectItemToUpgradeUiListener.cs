/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface ISelectItemToUpgradeUiListener
{
    /// <summary>
    /// isSelected tells whether the item was selected or cleared.
    /// </summary>
    void OnSelectItemToUpgradeUi(UiEntity entity, string itemKey, bool isSelected);
}
