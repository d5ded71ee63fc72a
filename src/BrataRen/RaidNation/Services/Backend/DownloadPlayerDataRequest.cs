/*
 * JSON request body holding the array of data keys to download.
 */
using Newtonsoft.Json;

namespace BrataRen.RaidNation.Services.Backend
{
    public struct DownloadPlayerDataRequest
    {
        public string[] keys;
    }
}
