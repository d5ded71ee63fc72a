using Entitas;
using UnityEngine;

public class SpawnWeights
{
	/// <summary>
	/// Weights used to choose where enemies spawn.
	/// </summary>
	public int neighborWeight;
	public int directWeight;
}
//you can extend these classes with your own scripts
[Config]
public class EnemyDataComponent: IComponent
{
	public SpawnWeights SpawnWeights;
	public int MergeLevel;
}
