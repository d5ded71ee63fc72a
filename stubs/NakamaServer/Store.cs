// Stand-in for the game's Nakama server: the state it keeps - accounts with their device links and each user's stored
// player data sections, and the bots the editor scene uploads - in memory, and in a JSON file when one is named.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace NakamaServer
{
    public class Account
    {
        public string id, username, display_name = "", avatar_url = "", lang_tag = "en", location = "", timezone = "";
        public DateTime create_time, update_time;
        public List<string> devices = new List<string>();
        // The player's data, one JSON document per section key (army, units, item, playerData, wallet, ...); null until
        // the player data is initialised or first written.
        public Dictionary<string, JToken> storage;
    }

    public class Store
    {
        public Dictionary<string, Account> accounts = new Dictionary<string, Account>();
        // The editor's bots: UserData documents by user_name.
        public Dictionary<string, JObject> bots = new Dictionary<string, JObject>();
        private string file;

        public static Store Load(string file)
        {
            Store store = file != null && File.Exists(file) ? JsonConvert.DeserializeObject<Store>(File.ReadAllText(file)) : null;
            store = store ?? new Store();
            store.file = file;
            return store;
        }

        public void Save()
        {
            if (file != null) File.WriteAllText(file, JsonConvert.SerializeObject(this, Formatting.Indented));
        }

        public Account ByDevice(string deviceId)
        {
            return accounts.Values.FirstOrDefault(a => a.devices.Contains(deviceId));
        }

        public Account ByUsername(string username)
        {
            return accounts.Values.FirstOrDefault(a => a.username == username);
        }
    }
}
