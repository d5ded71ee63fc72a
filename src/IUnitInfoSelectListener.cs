/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface IUnitInfoSelectListener
{
    /// <summary>
    /// equipmentTabEnable tells the listener whether to enable the equipment tab.
    /// </summary>
    void OnUnitInfoSelect(GameEntity entity, string unitUid, bool equipmentTabEnable);
}
