namespace BrataRen.RaidNation.Services.Backend
{
    /// <summary>
    /// The opponent of a battle; opponentArmy is the JSON of a BattleResponseUnitData array.
    /// </summary>
    public class MatchData
    {
        public string opponentArmy;
        public string opponentAvatar;
        public int opponentLevel;
        public string opponentName;
        public int opponentTrophy;
        public int opponentXp;
    }
}
