using System.Collections.Generic;
using BrataRen.RaidNation.Features.Quest;

namespace BrataRen.RaidNation.Services.Backend
{
    /// <summary>
    /// The player's data as downloaded from the server, one field per data section; each section
    /// has the shape its sync sends. A section the server has no data for is null.
    /// </summary>
    public class RemoteData
    {
        public Dictionary<string, ArmySync.ArmySyncData> army;
        public Dictionary<string, UnitSync.UnitSyncData> units;
        public Dictionary<string, ItemData> item;
        public PlayerData playerData;
        public Dictionary<string, double> wallet;
        public Dictionary<string, QuestData> quest;
        public TrophyData trophy;
        public LevelData level;

        public class PlayerData
        {
            public List<BuildingSync.BuildingData> buildings;
            public List<ChestData> chests;
            public string tutorial;
        }

        public class ChestData
        {
            public string type;
            public Vector2Simplified position;
            public int goldAmount;
        }

        public class TrophyData
        {
            public double trophy;
        }

        public class LevelData
        {
            public int level;
            public int xp;
        }
    }
}
