using Entitas;
using UnityEngine;

//you can extend these classes with your own scripts
[Config]
public class GoldRewardConfigComponent: IComponent
{
	/// <summary>
	/// Gold granted after a victory or a loss.
	/// </summary>
	public int onVictory;
	public int onLoss;
}
