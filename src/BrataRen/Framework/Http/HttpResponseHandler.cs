/*
 * Callback shape for an HTTP reply: text, error kind and raw bytes, then an optional error payload
 * and headers that default to null.
 */
using System.Collections.Generic;

namespace BrataRen.Framework.Http
{
    public delegate void HttpResponseHandler(string i_responseAsText, HttpError i_error, byte[] i_responseAsBytes, string i_errorPayload = null, Dictionary<string, string> i_responseHTTPHeader = null);
}
