/*
 * Groups the four building systems into one Entitas Feature, which runs them in the order they are
 * added.
 */
using Entitas;

namespace BrataRen.RaidNation
{
	public class BuildingSystems : Feature
	{
		public BuildingSystems(Contexts contexts) : base()
		{
            Add(new PurchaseTileSystem(contexts));
            Add(new UpgradeBuildingSystem(contexts));
            Add(new ResourceFactorySystem(contexts));
            Add(new CollectResourceFactorySystem(contexts));
		}
	}
}
