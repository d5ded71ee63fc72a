using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BrataRen.Framework.Services.Database;
using UnityEngine;

namespace BrataRen.Framework.Core.Persistency
{
    /// <summary>
    /// Key-value store kept in PlayerPrefs. Keys are their ToString() text; every value is stored
    /// as invariant text (bools as "1"/"0"), so a getter of any type reads what a setter of the
    /// same type wrote. A missing or unreadable value gives the caller's default. Writes reach the
    /// PlayerPrefs file on a flushed set or on PersistData; each set and remove broadcasts its key.
    /// </summary>
    public class PersistencyService : IPersistencyService
    {
        /// <summary>
        /// PlayerPrefs cannot list its keys, so GetKeys returns the keys written through this
        /// service since it was created.
        /// </summary>
        private readonly HashSet<string> writtenKeys = new HashSet<string>();

        public EventBroadcaster<object> Broadcaster { get; } = new EventBroadcaster<object>();

        public void Awake() { }

        public void Start() { }

        public void Destroy()
        {
            PersistData();
        }

        public void SetFloat(object key, float valueToSet, bool flush = false) { Set(key, valueToSet.ToString("R", CultureInfo.InvariantCulture), flush); }
        public void SetLong(object key, long valueToSet, bool flush = false) { Set(key, valueToSet.ToString(CultureInfo.InvariantCulture), flush); }
        public void SetInt(object key, int valueToSet, bool flush = false) { Set(key, valueToSet.ToString(CultureInfo.InvariantCulture), flush); }
        public void SetString(object key, string valueToSet, bool flush = false) { Set(key, valueToSet, flush); }
        public void SetBool(object key, bool valueToSet, bool flush = false) { Set(key, valueToSet ? "1" : "0", flush); }

        public void Remove(object key)
        {
            PlayerPrefs.DeleteKey(key.ToString());
            writtenKeys.Remove(key.ToString());
            Broadcaster.Broadcast(key);
        }

        public void DeleteAll()
        {
            PlayerPrefs.DeleteAll();
            writtenKeys.Clear();
        }

        public object[] GetKeys()
        {
            return writtenKeys.Cast<object>().ToArray();
        }

        public void PersistData()
        {
            PlayerPrefs.Save();
        }

        public bool HasKey(object key)
        {
            return PlayerPrefs.HasKey(key.ToString());
        }

        public float GetFloat(object key, float def)
        {
            return float.TryParse(Get(key), NumberStyles.Float, CultureInfo.InvariantCulture, out float value) ? value : def;
        }

        public long GetLong(object key, long def)
        {
            return long.TryParse(Get(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out long value) ? value : def;
        }

        public int GetInt(object key, int def)
        {
            return int.TryParse(Get(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out int value) ? value : def;
        }

        public string GetString(object key, string def)
        {
            return Get(key) ?? def;
        }

        public bool GetBool(object key, bool def)
        {
            switch (Get(key))
            {
                case "1": return true;
                case "0": return false;
                default: return def;
            }
        }

        private string Get(object key)
        {
            return HasKey(key) ? PlayerPrefs.GetString(key.ToString()) : null;
        }

        private void Set(object key, string value, bool flush)
        {
            PlayerPrefs.SetString(key.ToString(), value);
            writtenKeys.Add(key.ToString());
            if (flush)
            {
                PersistData();
            }
            Broadcaster.Broadcast(key);
        }
    }
}
