using UnityEngine;
 
namespace BrataRen.Prototype 
{
	/// <summary>
	/// This is a reference controller, all views must have one assigned.
	/// When adding <see cref="GameEntity"/> to your GameObject, use something similar to <see cref="AddToGameWorldSystem"/>
	/// </summary>
	public class ViewController : BaseViewController 
	{
	}
}
