/*
 * Declares the Entitas battle components: empty flag components for ally, enemy, in-battle,
 * stationary and unit entities, plus an integer battle number. The attributes place them in the
 * game context and have several of them generate listener events.
 */
using BrataRen.Prototype;
using Lean.Touch;
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace BrataRen.RaidNation.Battle
{  
	[GameAttribute, Event(false)]
	public class AllyComponent : IComponent
	{
	}
		
	[GameAttribute]
	public class BattleNumberComponent : IComponent
	{
		public int value;
	}
	
	[GameAttribute, Event(false)]	
	public class EnemyComponent : IComponent
	{
	}
	
	[GameAttribute, Event(true, EventType.Removed, 1), Event(true, EventType.Added, 1)]
	public class InBattleComponent : IComponent
	{
	}
	
	[GameAttribute, Config, Event(true), Event(true, EventType.Removed)]
	public class StationaryComponent : IComponent
	{
	}
	
	[GameAttribute]
	public class UnitComponent : IComponent
	{
	}
}
