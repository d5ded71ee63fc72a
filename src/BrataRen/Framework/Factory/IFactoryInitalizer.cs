/*
 * Contract that is initialized, then returns all its items as a list of V.
 */
using System.Collections.Generic;

namespace BrataRen.Framework.Factory
{
    public interface IFactoryInitalizer<V>
    {
        void Init();

        List<V> GetAllData();
    }
}
