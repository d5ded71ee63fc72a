/*
 * Player-context command that carries an id and a number of upgrade points.
 */
using Entitas;

[Player]
public class AddUnitUpgradePointsCmd : IComponent
{
    public string id;
    public int points;
}
