using Entitas;
using UnityEngine;//you can extend these classes with your own scripts

[Config]
public class ChestDataConfigComponent : IComponent
{
	/// <summary>
	/// Min and max bounds for a chest's random roll.
	/// </summary>
	public int minAmountOfTypes;
	public int maxAmountOfTypes;
	public int minAmountOfCoin;
	public int maxAmountOfCoin;
	/// <summary>
	/// Paired per-index min and max arrays that must be the same length.
	/// </summary>
	public float[] minAmountOfUP;
	public float[] maxAmountOfUP;
	public float UPMultiplier;
	public string mergeId;
	public string mergeOutputId;
	public bool mergeable;
	public string prefabPath;
}
