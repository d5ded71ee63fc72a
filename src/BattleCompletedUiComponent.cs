/*
 * Unique UI-context battle result that BattleCompletedPopup reads when it appears.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ui, Unique, Event(false)]
public class BattleCompletedUiComponent : IComponent
{
    public bool isWin;
    public RewardsData rewards;
}
