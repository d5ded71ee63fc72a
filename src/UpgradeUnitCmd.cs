/*
 * Player-context command naming a unit by uid, with a 2D particle position.
 */
using Entitas;
using UnityEngine;

[Player]
public class UpgradeUnitCmd : IComponent
{
    public string unitUid;
    public Vector2 particlePosition;
}
