namespace BrataRen.RaidNation.Services.Backend
{
    /// <summary>
    /// Status codes of the user data calls.
    /// </summary>
    public enum UserStatus
    {
        OK = 0,
        ERROR = -5,
    }
}
