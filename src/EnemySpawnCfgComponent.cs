using Entitas;
using UnityEngine;

//you can extend these classes with your own scripts
[Config]
public class EnemySpawnCfgComponent : IComponent
{
	public float powerPercentage;
	/// <summary>
	/// Parallel arrays indexed together.
	/// </summary>
	public int[] level;
	public float[] inherent;
	public float[] weight;
	public float percentAdd;
}
