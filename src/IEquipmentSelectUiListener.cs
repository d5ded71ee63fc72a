/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface IEquipmentSelectUiListener
{
    /// <summary>
    /// Carries the chosen item key and an int element index.
    /// </summary>
    void OnEquipmentSelectUi(UiEntity entity, string itemKey, int itemElement);
}
