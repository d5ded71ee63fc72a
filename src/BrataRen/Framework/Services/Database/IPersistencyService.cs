/*
 * Persistence service that joins typed setters and getters with listener support from
 * IListenable<object>. Keys are plain objects. Each getter takes a fallback value, and each
 * setter's flush flag defaults to false. PersistData is the explicit save call, and DeleteAll and
 * Remove clear entries.
 */
namespace BrataRen.Framework.Services.Database
{
    public interface IPersistencyService : IService, IListenable<object>
    {
        void SetFloat(object key, float valueToSet, bool flush = false);
        void SetLong(object key, long valueToSet, bool flush = false);
        void SetInt(object key, int valueToSet, bool flush = false);
        void SetString(object key, string valueToSet, bool flush = false);
        void SetBool(object key, bool valueToSet, bool flush = false);
        void Remove(object key);
        void DeleteAll();
        object[] GetKeys();
        void PersistData();
        bool HasKey(object key);
        float GetFloat(object key, float def);
        long GetLong(object key, long def);
        int GetInt(object key, int def);
        string GetString(object key, string def);
        bool GetBool(object key, bool def);
    }
}
