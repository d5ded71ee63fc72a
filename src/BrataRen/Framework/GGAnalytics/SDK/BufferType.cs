/*
 * Two buffer modes, one synchronous and one asynchronous.
 */
namespace BrataRen.Framework.GGAnalytics.SDK
{
    public enum BufferType
    {
        SYNC,
        ASYNC
    }
}
