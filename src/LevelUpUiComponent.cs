/*
 * Unique Ui-context event component holding gold, meat and token amounts.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ui, Unique, Event(false)]
public class LevelUpUiComponent : IComponent
{
    public long gold;
    public int meat;
    public int token;
}
