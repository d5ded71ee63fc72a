/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface IEquipmentSelectUiRemovedListener
{
    /// <summary>
    /// Receives only the UI entity, not the item key it had.
    /// </summary>
    void OnEquipmentSelectUiRemoved(UiEntity entity);
}
