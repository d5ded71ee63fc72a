// Stand-in for the game's Nakama server: the game's server RPCs. Each answers {"status_code","payload"} (the game's
// Response) from what the game stored: the player's data sections written by "sync", the editor's bots, and the
// accounts; nothing is canned.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace NakamaServer
{
    public class Rpcs
    {
        readonly Store store;
        readonly Random random = new Random();

        public Rpcs(Store store)
        {
            this.store = store;
        }

        public string Call(string id, Account user, string payload)
        {
            switch (id)
            {
                case "init_player_data": return InitPlayerData(user);
                case "get_player_data": return GetPlayerData(user, Parse(payload));
                case "sync": return Sync(user, Parse(payload));
                case "find_match": return FindMatch(user, Parse(payload));
                case "get_leaderboard": return Leaderboard(user, Parse(payload));
                case "get_user_data": return store.bots.TryGetValue(payload, out JObject bot) ? Reply(0, bot) : Reply(-1, "No user named " + payload);
                case "update_user_data": return UpdateUserData(Parse(payload));
                case "delete_user_data":
                    if (!store.bots.Remove(payload)) return Reply(-1, "No user named " + payload);
                    store.Save();
                    return Reply(0, payload);
            }
            throw new ApiError(404, 5, "RPC function not found");
        }

        static JObject Parse(string payload)
        {
            return payload.Trim().Length == 0 ? new JObject() : JObject.Parse(payload);
        }

        static string Reply(int status, JToken payload)
        {
            return new JObject { ["status_code"] = status, ["payload"] = payload }.ToString(Formatting.None);
        }

        /// <summary>Creates the player's (empty) data document on a new account; payload: whether it was created.</summary>
        string InitPlayerData(Account user)
        {
            bool created = user.storage == null;
            if (created)
            {
                user.storage = new Dictionary<string, JToken>();
                // A new player gets the first profile image, index "0".
                if (string.IsNullOrEmpty(user.avatar_url)) user.avatar_url = "0";
                store.Save();
            }
            return Reply(0, new JObject { ["created"] = created });
        }

        /// <summary>{"keys":[...]} (all when absent) → each stored section as a JSON string, by key.</summary>
        string GetPlayerData(Account user, JObject request)
        {
            var keys = (request["keys"] as JArray)?.Select(k => (string)k).ToList();
            var result = new JObject();
            foreach (var section in user.storage ?? new Dictionary<string, JToken>())
            {
                if (keys == null || keys.Contains(section.Key)) result[section.Key] = section.Value.ToString(Formatting.None);
            }
            return Reply(0, result);
        }

        /// <summary>
        /// One queued Sync {type, key, serverType, changes}: "replace" makes changes the section, "patch" sets each
        /// changed field of the section and removes the fields sent as null. Payload: the section as stored.
        /// </summary>
        string Sync(Account user, JObject sync)
        {
            string key = (string)sync["key"], mode = (string)sync["serverType"];
            var changes = sync["changes"] as JObject;
            if (string.IsNullOrEmpty(key) || changes == null) return Reply(3, "A sync needs a key and changes.");
            user.storage = user.storage ?? new Dictionary<string, JToken>();
            JObject section;
            if (mode == "replace")
            {
                section = changes;
            }
            else if (mode == "patch")
            {
                section = (user.storage.TryGetValue(key, out JToken old) ? old as JObject : null) ?? new JObject();
                foreach (JProperty change in changes.Properties())
                {
                    if (change.Value.Type == JTokenType.Null) section.Remove(change.Name);
                    else section[change.Name] = change.Value;
                }
            }
            else
            {
                return Reply(3, "Unknown serverType " + mode);
            }
            user.storage[key] = section;
            store.Save();
            return Reply(0, section);
        }

        /// <summary>An editor bot's UserData, stored by user_name: status 1 when created, 0 when updated, -5 without a name.</summary>
        string UpdateUserData(JObject data)
        {
            string name = (string)data["user_name"];
            if (string.IsNullOrEmpty(name)) return Reply(-5, "user_name is required.");
            bool exists = store.bots.TryGetValue(name, out JObject old);
            if (string.IsNullOrEmpty((string)data["user_id"])) data["user_id"] = exists ? old["user_id"] : Guid.NewGuid().ToString();
            store.bots[name] = data;
            store.Save();
            return Reply(exists ? 0 : 1, data);
        }

        /// <summary>
        /// {"opponent_name"} → the MatchData of another stored player or bot with an army: the named one when a name is
        /// given, else the one whose trophies are nearest the caller's (ties drawn at random); status 1 when none.
        /// </summary>
        string FindMatch(Account user, JObject request)
        {
            string name = (string)request["opponent_name"];
            var candidates = store.accounts.Values.Where(a => a != user).Select(PlayerMatch)
                .Concat(store.bots.Values.Select(BotMatch))
                .Where(m => m != null && (string.IsNullOrEmpty(name) || (string)m["opponentName"] == name)).ToList();
            if (candidates.Count == 0) return Reply(1, "No opponent found.");
            double trophy = Trophy(user);
            double nearest = candidates.Min(m => Math.Abs((int)m["opponentTrophy"] - trophy));
            var best = candidates.Where(m => Math.Abs((int)m["opponentTrophy"] - trophy) == nearest).ToList();
            return Reply(0, best[random.Next(best.Count)]);
        }

        /// <summary>The camp army of a player (army positions, units, their items) as battle units; null without one.</summary>
        JObject PlayerMatch(Account a)
        {
            JObject army = Section(a, "army"), units = Section(a, "units"), items = Section(a, "item"), level = Section(a, "level");
            var battleUnits = new JArray();
            foreach (JProperty member in army?.Properties() ?? Enumerable.Empty<JProperty>())
            {
                if (!(units?[member.Name] is JObject unit)) continue;
                var unitItems = new JArray();
                foreach (JToken itemUid in unit["items"] as JArray ?? new JArray())
                {
                    if (items?[(string)itemUid] is JObject item) unitItems.Add(new JObject { ["id"] = item["id"], ["level"] = item["level"] });
                }
                battleUnits.Add(new JObject { ["id"] = unit["id"], ["level"] = unit["level"], ["position"] = member.Value["position"], ["items"] = unitItems });
            }
            return Match(battleUnits, a.avatar_url, (int?)level?["level"] ?? 1, DisplayName(a), (int)Trophy(a), (int?)level?["xp"] ?? 0);
        }

        /// <summary>A bot's army: the editor's CampData {"units":[SaveUnitData]} or already a battle unit array.</summary>
        JObject BotMatch(JObject bot)
        {
            string armyJson = (string)bot["user_army"];
            JToken army = string.IsNullOrEmpty(armyJson) ? null : JToken.Parse(armyJson);
            var battleUnits = army as JArray ?? new JArray();
            foreach (JToken unit in (army as JObject)?["units"] as JArray ?? new JArray())
            {
                var unitItems = new JArray((unit["equipment"] as JObject)?.Properties().Select(p => new JObject { ["id"] = p.Value["id"], ["level"] = p.Value["level"] }) ?? Enumerable.Empty<JObject>());
                battleUnits.Add(new JObject { ["id"] = unit["id"], ["level"] = unit["level"], ["position"] = unit["position"], ["items"] = unitItems });
            }
            return Match(battleUnits, (string)bot["user_avatar"], (int?)bot["user_level"] ?? 1, (string)bot["user_name"], (int?)bot["user_trophy"] ?? 0, (int?)bot["user_xp"] ?? 0);
        }

        static JObject Match(JArray army, string avatar, int level, string name, int trophy, int xp)
        {
            if (army.Count == 0) return null;
            return new JObject
            {
                ["opponentArmy"] = army.ToString(Formatting.None), ["opponentAvatar"] = avatar, ["opponentLevel"] = level,
                ["opponentName"] = name, ["opponentTrophy"] = trophy, ["opponentXp"] = xp,
            };
        }

        /// <summary>{"limit"} → rows {rank, isUser, displayName, trophy} of the accounts by trophies, the top `limit` and the caller's.</summary>
        string Leaderboard(Account user, JObject request)
        {
            int limit = (int?)request["limit"] ?? 100;
            var ranked = store.accounts.Values.OrderByDescending(Trophy).ThenBy(DisplayName, StringComparer.Ordinal).ToList();
            var rows = new JArray();
            for (int i = 0; i < ranked.Count; i++)
            {
                if (i >= limit && ranked[i] != user) continue;
                rows.Add(new JObject
                {
                    ["rank"] = i + 1, ["isUser"] = ranked[i] == user, ["displayName"] = DisplayName(ranked[i]),
                    ["trophy"] = Math.Floor(Trophy(ranked[i])).ToString(CultureInfo.InvariantCulture),
                });
            }
            return Reply(0, rows);
        }

        static JObject Section(Account a, string key)
        {
            return a.storage != null && a.storage.TryGetValue(key, out JToken section) ? section as JObject : null;
        }

        /// <summary>The trophies the player last synced (the trophy section, else the wallet's trophy currency).</summary>
        static double Trophy(Account a)
        {
            return (double?)Section(a, "trophy")?["trophy"] ?? (double?)Section(a, "wallet")?["trophy"] ?? 0;
        }

        static string DisplayName(Account a)
        {
            return string.IsNullOrEmpty(a.display_name) ? a.username : a.display_name;
        }
    }
}
