namespace BrataRen.Framework.Core
{
    /// <summary>
    /// A REST reply; status is GGRESTConsts' "ok" or "error".
    /// </summary>
    public class GGRESTBaseResponse
    {
        public string status;
    }

    /// <summary>
    /// A failed REST reply with one of GGRESTConsts' response codes.
    /// </summary>
    public class GGRESTErrorResponse : GGRESTBaseResponse
    {
        public int code;
        public string message;
    }
}
