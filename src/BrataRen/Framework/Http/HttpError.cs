/*
 * Classifies an HTTP call's outcome as no error, a client error or a timeout.
 */
namespace BrataRen.Framework.Http
{
    public enum HttpError
    {
        None,
        Client,
        Timeout
    }
}
