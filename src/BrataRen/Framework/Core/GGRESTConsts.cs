/*
 * Internal constants for REST responses: the status field name with its success and error values,
 * numeric response codes, and an error-handler delegate type that receives both a parsed
 * GGRESTErrorResponse and the raw response text.
 */
namespace BrataRen.Framework.Core
{
    internal static class GGRESTConsts
    {
        internal delegate void InternalAPIErrorHandler(GGRESTErrorResponse i_response, string i_rawResponse);

        public const string PAYLOAD_KEY__RESPONSE_STATUS = "status";
        public const string PAYLOAD_KEY__RESPONSE_STATUS__SUCCESS = "ok";
        public const string PAYLOAD_KEY__RESPONSE_STATUS__ERROR = "error";

        public static class CommonResponseCodes
        {
            /// <summary>
            /// Common codes run from 10000 to 10008, one per member, with no gaps.
            /// </summary>
            public const int UNKNWOWN = 10000;

            public const int NOT_FOUND = 10001;

            public const int UNDER_MAINTENANCE = 10002;

            public const int COULD_NOT_CREATE_RESPONSE = 10003;

            public const int COULD_NOT_CREATE_JSON_RESPONSE = 10004;

            public const int COULD_NOT_READ_BODY = 10005;

            public const int INVALID_REQUEST = 10006;

            public const int INVALID_DATA = 10007;

            public const int ALREADY_FOUND = 10008;
        }

        public static class ErrorCodes
        {
            /// <summary>
            /// Starts a separate 11000 range, clear of the 10000-series common codes.
            /// </summary>
            public const int GG_REST_API_REQUEST_PARAMETERS_NOT_VALID = 11000;
        }
    }
}
