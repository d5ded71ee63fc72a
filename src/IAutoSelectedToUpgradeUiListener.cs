/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface IAutoSelectedToUpgradeUiListener
{
    /// <summary>
    /// Item keys chosen automatically for an upgrade.
    /// </summary>
    void OnAutoSelectedToUpgradeUi(UiEntity entity, string[] itemKeys);
}
