/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface ILevelUpUiListener
{
    /// <summary>
    /// gold is a long while meat and token are ints, as gold is in RewardsData.
    /// </summary>
    void OnLevelUpUi(UiEntity entity, long gold, int meat, int token);
}
