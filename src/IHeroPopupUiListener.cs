/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface IHeroPopupUiListener
{
    /// <summary>
    /// UI-context listener; it gets a UiEntity rather than a GameEntity.
    /// </summary>
    void OnHeroPopupUi(UiEntity entity);
}
