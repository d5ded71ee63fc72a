namespace BrataRen.RaidNation.Services.Backend
{
    /// <summary>
    /// One unit group of an opponent's army; items may be null.
    /// </summary>
    public class BattleResponseUnitData
    {
        public string id;
        public int level;
        public Vector2Simplified position;
        public BattleResponseItemData[] items;
    }

    public class BattleResponseItemData
    {
        public string id;
        public int level;
    }
}
