/*
 * Declares Entitas components for building tiles: tile position, purchase, selection, upgrade and
 * collect flags in the Game context. It also declares Config-context data holding prefab names and
 * cost arrays.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace BrataRen.RaidNation
{
	[Game]
	public class BuildingTileComponent : IComponent
	{
		public int position;
	}

	[Game]
	public class PurchaseTileComponent : IComponent
	{
	}

	/// <summary>
	/// Unique keeps the flag on at most one game entity. The two events notify that entity's
	/// listeners both when the flag is added and when it is removed.
	/// </summary>
	[Game, Unique, Event(EventTarget.Self), Event(EventTarget.Self, EventType.Removed)]
	public class SelectedBuildingComponent : IComponent
	{
	}

	[Config]
	public class BuildingConfigComponent : IComponent
	{
		public string[] prefab;
		public int[] upgradeCost;
	}

	[Game, Config]
	public class SummonerComponent : IComponent
	{
	}

	[Game, Config]
	public class BarrackComponent : IComponent
	{
	}

	[Game, Config]
	public class FarmComponent : IComponent
	{
	}

	[Config]
	public class SummonCostConfigComponent : IComponent
	{
		public int[] values;
	}

	[Config]
	public class FarmTileCostConfigComponent : IComponent
	{
		public int[] values;
	}

	[Game]
	public class UpgradeComponent : IComponent {}
    
    [Game, Event(EventTarget.Self)]
    public class CollectComponent : IComponent {}
}
