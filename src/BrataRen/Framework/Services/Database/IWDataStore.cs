/*
 * Write side of the key-value store: a set-only indexer, typed setters with an optional flush,
 * removal, clearing, key listing and an explicit persist. IPersistencyService declares the same
 * write members but not the indexer.
 */
namespace BrataRen.Framework.Services.Database
{
    public interface IWDataStore
    {
        object this[object key] { set; }
        void SetFloat(object key, float valueToSet, bool flush = false);
        void SetLong(object key, long valueToSet, bool flush = false);
        void SetInt(object key, int valueToSet, bool flush = false);
        void SetString(object key, string valueToSet, bool flush = false);
        void SetBool(object key, bool valueToSet, bool flush = false);
        void Remove(object key);
        void DeleteAll();
        object[] GetKeys();
        void PersistData();
    }
}
