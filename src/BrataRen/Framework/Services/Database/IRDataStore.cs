/*
 * Read side of a key-value store; the indexer takes a key and a default value and returns an
 * untyped object, while the typed getters each take their own default.
 */
namespace BrataRen.Framework.Services.Database
{
    public interface IRDataStore
    {
        object this[object key, object defaultValue] { get; }
        bool HasKey(object key);
        float GetFloat(object key, float def);
        long GetLong(object key, long def);
        int GetInt(object key, int def);
        string GetString(object key, string def);
        bool GetBool(object key, bool def);
    }
}
