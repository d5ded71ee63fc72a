/*
 * Compile-time string constants for the core app layer: an SDK version string, a nested Context
 * group with a context name and lowercase key strings, and a nested GGEvent group with one event
 * name. Nothing here runs. Because these are const, C# copies each value into every assembly that
 * references it at compile time, so changing one means rebuilding those callers.
 */
namespace BrataRen.Framework.Core.App
{
    public static class CoreAppConsts
    {
        /// <summary>
        /// Separate from CoreConsts.SDK_VERSION, which holds a different value, and not linked to
        /// it.
        /// </summary>
        public const string SDK_VERSION = "0.6.6";

        public static class Context
        {
            public const string NAME                            = "ctx/coreapp";

            //CONTEXT
            public const string KEY__GG_APP_ID                  = "ggappid";
            public const string KEY__ENVIRONMENT                = "environment";
            /// <summary>
            /// Each _STR key is a distinct string from its base key, so both entries can be held
            /// side by side.
            /// </summary>
            public const string KEY__ENVIRONMENT_STR            = "environmentstr";
            public const string KEY__PLATFORM                   = "platform";
            public const string KEY__PLATFORM_STR               = "platformstr";
            public const string KEY__BUNDLE_ID                  = "bundleid";
            public const string KEY__BUNDLE_VERSION             = "bundleversion";
            public const string KEY__BUNDLE_BUILD_NUMBER        = "bundlebuildnumber";
            public const string KEY__APP_RUN_MODE               = "apprunmode";
            public const string KEY__USER_ID                    = "userid";
            public const string KEY__VERSION_TRACKING_ENABLED       = "versiontrackingenabled";
            public const string KEY__VERSION_CHANGE_MIGRATOR_MAP    = "versionchangemigratormap";
            public const string KEY__AB_SUCCESS_CALLBACK            = "absuccesscallback";
            public const string KEY__AB_FAIL_CALLBACK               = "abfailcallback";
        }

        public static class GGEvent
        {
            public const string GGAPP_INIT_COMPLETE = "ggapp-init-complete";
        }
    }
}
