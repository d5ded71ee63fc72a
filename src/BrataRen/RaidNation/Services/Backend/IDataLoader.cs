namespace BrataRen.RaidNation.Services.Backend
{
    /// <summary>
    /// Builds part of the game world from the downloaded player data, which may be null.
    /// </summary>
    public interface IDataLoader
    {
        void Execute(RemoteData data);
    }
}
