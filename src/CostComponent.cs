using Entitas;
using UnityEngine;

//you can extend these classes with your own scripts
[Config]
public class CostComponent: IComponent
{
	/// <summary>
	/// Single cost value read from a config sheet.
	/// </summary>
	public int value;
}
