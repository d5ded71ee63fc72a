/*
 * Backend reply holding a JSON status_code integer and an untyped payload.
 */
namespace BrataRen.RaidNation.Services.Backend
{
    public struct Response
    {
        [Newtonsoft.Json.JsonProperty("status_code")]
        public int statusCode;

        [Newtonsoft.Json.JsonProperty("payload")]
        public object payload;
    }
}
