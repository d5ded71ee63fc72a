/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface IUpgradePopupUiListener
{
    /// <summary>
    /// unitType is a string key, not an enum value.
    /// </summary>
    void OnUpgradePopupUi(UiEntity entity, string unitType);
}
