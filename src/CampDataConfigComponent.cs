using UnityEngine;
using Entitas;

//you can extend these classes with your own scripts
[Config]
public class CampDataConfigComponent : IComponent
{
	/// <summary>
	/// Per-level arrays, indexed by camp level.
	/// </summary>
	public string[] image;
    public Vector3 position;
    public int[] upgradeCost;
} 
