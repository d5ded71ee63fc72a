/*
 * Two sets of string keys for backend sync. Several values appear in both sets (trophy, level,
 * units and client_version), so either constant yields the same key. PLAYER_DATA is the only
 * mixed-case value.
 */
using Newtonsoft.Json;

namespace BrataRen.RaidNation.Services.Backend
{
    public static class SyncKeys
    {
        public const string ARMY    = "army";
        public const string TROPHY  = "trophy";
        public const string LEVEL   = "level";
        public const string ITEM    = "item";
        public const string QUEST   = "quest";
        public const string PLAYER_DATA = "playerData";
        public const string UNITS = "units";
        public const string WALLET = "wallet";

        public const string CLIENT_VERSION = "client_version";
    }

    public static class SyncObjects
    {
        public const string TROPHY  = "trophy";
        public const string LEVEL   = "level";
        public const string XP      = "xp";
        public const string CLIENT_VERSION = "client_version";
        public const string UNITS = "units";
        public const string ITEMS = "items";
        public const string CHESTS = "chests";
        public const string QUESTS = "quests";
        public const string BUILDINGS = "buildings";
        public const string TUTORIAL  = "tutorial";
    }
}
