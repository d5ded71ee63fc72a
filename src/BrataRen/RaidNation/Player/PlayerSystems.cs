/*
 * Groups the player progression systems into one feature; they run in the order they are added.
 */
using BrataRen.RaidNation.Services;
using Entitas;
using Game.Data.Export;

namespace BrataRen.RaidNation.Player
{
    public class PlayerSystems : Feature
    {

        public PlayerSystems(Contexts contexts)
        {
            Add(new ArenaSystem(contexts));
            Add(new UpgradeUnitSystem(contexts));
            Add(new SummonUnitSystem(contexts));
            Add(new TreasureSystems(contexts));
            Add(new LevelSystem(contexts));
        }
    }
}
