/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface IUnitItemSelectListener
{
    /// <summary>
    /// Same unitUid string as IUnitInfoSelectListener, but without the tab flag.
    /// </summary>
    void OnUnitItemSelect(GameEntity entity, string unitUid);
}
