using BrataRen.Framework.Core;

namespace BrataRen.Framework.Services.ABTest
{
    /// <summary>
    /// Callbacks of the A/B test API calls; each receives the parsed response and the raw text.
    /// </summary>
    public static class ABTestServiceConsts
    {
        internal delegate void InternalRegisterSuccessHandler(GGRESTBaseResponse i_response, string i_responseText);
        internal delegate void InternalRegisterErrorHandler(GGRESTErrorResponse i_response, string i_responseText);
        internal delegate void InternalNotifyStatusSuccessHandler(GGRESTBaseResponse i_response, string i_responseText);
        internal delegate void InternalNotifyStatusErrorHandler(GGRESTErrorResponse i_response, string i_responseText);
        internal delegate void InternalGetTestStatusSuccessHandler(GGRESTBaseResponse i_response, string i_responseText);
        internal delegate void InternalGetTestStatusErrorHandler(GGRESTErrorResponse i_response, string i_responseText);
    }

    /// <summary>
    /// The A/B test a user is registered in.
    /// </summary>
    public class ABTestInstanceData
    {
        public string testKey;
    }

    internal class RegisterRequest { }

    internal class NotifyStatusRequest { }

    internal class GetTestStatusRequest { }
}
