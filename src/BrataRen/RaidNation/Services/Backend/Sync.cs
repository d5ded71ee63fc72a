using System.Collections.Generic;
using Newtonsoft.Json;

namespace BrataRen.RaidNation.Services.Backend
{
    /// <summary>
    /// One change to send to the server: the data section (key), how the server applies it
    /// ("patch" or "replace") and the changed entries. isPending is runtime state only and is
    /// never serialized, so a queue read back from disk holds no pending Sync.
    /// </summary>
    public class Sync
    {
        public SyncType type;
        public string key;
        public string serverType;
        public Dictionary<string, object> changes;

        [JsonIgnore]
        public bool isPending;
    }
}
