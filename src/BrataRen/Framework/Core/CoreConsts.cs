/*
 * Shared core constants: an SDK version with its context key, an exception message placeholder
 * token, context key strings and a log color.
 */
namespace BrataRen.Framework.Core
{
    public static class CoreConsts
    {
        public const string SDK_VERSION                     = "2.1.7";

        public const string CONTEXT_KEY__SDK_VERSION        = "SDKVersion";

        // Exception specific constants
        public const            string EXCEPTION__MESSAGE__SOURCE_KEY     = "{_SOURCE_}";

        public static class Context
        {
            public const string NAME                                      = "ctx/common";

            //CONTEXT
            public const string KEY__FORCE_DISABLE                    = "forcedisable";
            public const string KEY__GG_API_SHARED_SECRET             = "shared_s";
        }

        /// <summary>
        /// Six-digit hex RGB with full red and no green or blue.
        /// </summary>
        public const string LOG_COLOR__RED = "#ff0000";
    }
}
