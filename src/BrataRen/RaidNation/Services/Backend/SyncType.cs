/*
 * Two backend sync kinds: metadata and collection.
 */
using Newtonsoft.Json;

namespace BrataRen.RaidNation.Services.Backend
{
    public enum SyncType
    {
        METADATA,
        COLLECTION,
    }
}
