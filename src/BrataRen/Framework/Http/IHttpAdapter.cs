/*
 * Abstracts GET, POST and PUT behind one interface; each method returns void, so every result
 * reaches the caller only through its HttpResponseHandler.
 */
using System.Collections.Generic;

namespace BrataRen.Framework.Http
{
    public interface IHttpAdapter
    {
        /// <summary>
        /// Both flags default to false, so a plain Get asks for neither bytes-only handling nor
        /// response headers.
        /// </summary>
        void Get(string i_url, HttpResponseHandler i_callback, bool i_onlyBytes = false, bool i_includeHTTPHeader = false);

        void Post(string i_url, byte[] i_payload, HttpResponseHandler i_callback, bool i_includeHTTPHeader = false, Dictionary<string, string> i_headers = null);
        void Put(string i_url, byte[] i_payload, HttpResponseHandler i_callback, bool i_includeHTTPHeader = false, Dictionary<string, string> i_headers = null);
    }
}
