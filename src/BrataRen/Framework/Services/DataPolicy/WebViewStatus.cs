/*
 * Internal web view states: closed, requested, not loaded, loaded and loaded locally.
 */
namespace BrataRen.Framework.Services.DataPolicy
{
    internal enum WebViewStatus
    {
        CLOSED,
        REQUESTED,
        NOT_LOADED,
        LOADED,
        LOCAL_LOAD
    }
}
