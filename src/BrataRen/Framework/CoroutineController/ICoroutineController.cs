/*
 * Starts Unity coroutines from enumerators and stops them by the returned handle.
 */
using System.Collections;
using UnityEngine;

namespace BrataRen.Framework.CoroutineController
{
    public interface ICoroutineController
    {
        Coroutine Start(IEnumerator enumerator);

        void Stop(Coroutine coroutine);
    }
}
