using Entitas;
using Entitas.CodeGeneration.Attributes;

//you can extend these classes with your own scripts
namespace BrataRen.RaidNation.Data
{
	/// <summary>
	/// Self event, so level changes notify listeners on the same entity, as in OnLevel.
	/// </summary>
	[Game, Event(EventTarget.Self)]
	public class LevelComponent : IComponent
	{
		public int value;
	} 
}
