namespace BrataRen.RaidNation
{
    /// <summary>
    /// One leaderboard row; rank starts at 1 and isUser marks the player's own row.
    /// </summary>
    public class LeaderboardRecord
    {
        public int rank;
        public bool isUser;
        public string displayName;
        public string trophy;
    }
}
