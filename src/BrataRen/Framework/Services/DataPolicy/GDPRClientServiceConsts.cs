/*
 * Collects the constants the GDPR client service works from: the module name, keys for stored
 * state, the server base address with its endpoint paths and timeout, analytics funnel strings,
 * context keys, legal page addresses, resource paths, event names and the callback types for
 * server replies. Stored-state keys cover the terms and consent status, whether each has been
 * synced, the original and last locale, and the network list and app version last checked. The API
 * strings and the handler delegates at the end are shared by every call in IGDPRClientAPIAdapter.
 */
using UnityEngine;

using BrataRen.Framework.Core.Persistency;
using BrataRen.Framework.Core;

using BrataRen.Framework.Services.Analytics;
using BrataRen.Framework.Services.IDService;
using BrataRen.Framework.Services.User;

using BrataRen.Framework.Logger;
using BrataRen.MenuSystem;
using BrataRen.Framework.Factory;
using BrataRen.Framework.Logger.Plugin;

namespace BrataRen.Framework.Services.DataPolicy
{
    public static class GDPRClientServiceConsts
    {
        public const string SERVICE_MODULE_NAME = "GDPR";

        public const string SDK_VERSION = "0.3.22";

        // Hard coded company name
        // sent as "companyname" when data goes to the server
        public const string COMPANY_NAME = "Sample Games Ltd";

        /// <summary>
        /// Key strings under which GDPR state is stored; changing a string leaves any value saved
        /// under the old key unread, so edit these only with a migration.
        /// </summary>
        internal const string PERSISTENCY__DATA_POLICY_TERMS_OF_SERVICES_STATUS = "data_policy_terms_of_services_status";
        internal const string PERSISTENCY__ORIGINAL_LOCALE                      = "data_policy_original_locale";
        internal const string PERSISTENCY__LAST_LOCALE                          = "data_policy_last_locale";
        internal const string PERSISTENCY__CONSENT_SHOWED_ONCE                  = "data_policy_consent_showed_once";
        internal const string PERSISTENCY__DATA_POLICY_CONSENT_STATUS           = "data_policy_consent_status";
        internal const string PERSISTENCY__TERMS_OF_SERVICES_STATUS_SYNCED      = "terms_of_services_status_synced";
        internal const string PERSISTENCY__CONSENT_STATUS_SYNCED                = "consent_status_synced";
        internal const string PERSISTENCY__CONSENT_LAST_READ_AD_NETWORK_LIST    = "consent_last_read_ad_network_list";
        internal const string PERSISTENCY__CONSENT_LAST_CHECKED_APP_VERSION_NETWORK_LIST = "consent_last_controlled_app_version_network_list";

        internal const float WAIT_TIME_BEFORE_CLOSE = 10.0f;

        /// <summary>
        /// Each ENDPOINT__ path starts with a slash and the base address ends without one, so
        /// appending, for example, ENDPOINT__CONSENT_ACCEPT to URL_PRODUCTION gives a full address
        /// ending in /v2/consent/accept.
        /// </summary>
        internal static class API
        {
            internal const string URL_PRODUCTION               = "https://gdpr-api.backend.example/v2";

            internal const string ENDPOINT__TOS_ACCEPT      = "/accept";

            internal const string ENDPOINT__CONSENT_ACCEPT  = "/consent/accept";
            internal const string ENDPOINT__CONSENT_DENY    = "/consent/deny";
            internal const string ENDPOINT__PERSONAL_DATA_SHOW_REQUEST  = "/personal-data/show";
            internal const string ENDPOINT__PERSONAL_DATA_VERIFY_EMAIL  = "/personal-data/verify-email";
            internal const string ENDPOINT__PERSONAL_DATA_DELETE_REQUEST    = "/personal-data/delete";

            internal const string ENDPOINT__GET_USER_DATA = "/get-user-data";
            internal const string ENDPOINT__GET_TEXT      = "/get-text";
            internal const string ENDPOINT__GET_LANGUAGE_CONTENT = "/get-language-content";

            internal const float  HTTP_TIMEOUT = 20.0F;
        }

        /// <summary>
        /// Strings for the gdpr_funnel analytics event. After the event name and the TYPE, STEP and
        /// SDK_VERSION keys come screen names, then error and personal-data names, then the user
        /// actions recorded within them.
        /// </summary>
        internal static class Analytics
        {
            public const string EVENT            = "gdpr_funnel";
            public const string TYPE             = "type";
            public const string STEP             = "step";
            public const string SDK_VERSION      = "sdk_version";

            public const string TOS_NOTICE       = "tos_notice";
            public const string CONSENT_NOTICE   = "consent_notice";
            public const string CHANGE_CONSENT_STATUS   = "change_consent_status";
            public const string PRIVACY_SETTINGS = "privacy_settings";

            public const string ERROR            = "error";
            public const string DELETE_MY_DATA   = "delete_my_data";
            public const string SHOW_MY_DATA     = "show_my_data";
            public const string SMD_CONFIRMATION = "show_my_data_confirmation";

            public const string VISIBLE          = "visible";
            public const string ACCEPT           = "accept";
            public const string DENY             = "deny";
            public const string CANCEL           = "cancel";
            public const string SUBMIT           = "submit";
            public const string SUBMIT_EMAIL     = "submit_email";
            public const string SUBMIT_CODE      = "submit_code";
            public const string CLOSE            = "close";
            public const string YES              = "yes";
            public const string NO               = "no"; 
            public const string OK               = "ok";
            public const string ENTER_CODE       = "enter_code";
            public const string REQUEST_NEW_CODE = "request_new_code";
            public const string CONFIRM_FIRST    = "confirm_first";
            public const string CONFIRM_SECOND   = "confirm_second";
            public const string CONSENT_ON       = "consent_on";
            public const string CONSENT_OFF      = "consent_off";
            public const string TERMS_OF_SERVICE = "terms_of_services";
        }

        /// <summary>
        /// Context keys read by the GDPR service; NAME identifies the context itself.
        /// </summary>
        public static class Context
        {
            public const string NAME                                = "GDPRClientService";
            public const string KEY__ROLLBACK_TIME_SCALE_VALUE      = "RollbackTimeScaleValue";
            /// <summary>
            /// The constant's name and its key string differ, and lookups go by the string
            /// HashSecretCode.
            /// </summary>
            public const string KEY__GG_API_APP_SECRET_GDPR         = "HashSecretCode";
            public const string KEY__SKIP_CONSENT_APPROVAL          = "GDPRSkipConsentApproval";
        }

        /// <summary>
        /// Addresses for legal pages; three of the four constants hold the same value, so the
        /// privacy, second privacy and ads links all open one page.
        /// </summary>
        public static class Urls
        {
            public const string TERMS_OF_SERVICE =
                "https://www.company.example/terms-of-service/";
            public const string PRIVACY_POLICY =
                "https://www.company.example/privacy-policy/";
            public const string GRAM_PRIVACY_POLICY =
                "https://www.company.example/privacy-policy/";
            public const string LEGAL_ADS =
                "https://www.company.example/privacy-policy/";
        }

        /// <summary>
        /// NETWORK_LIST_PATH is an editor path to a Resources folder, and NETWORK_LIST_FILE has no
        /// extension, which is the form Unity's Resources loading expects. Because the file sits
        /// directly in that folder, its load name is just NetworkList.
        /// </summary>
        public static class Paths
        {
            public const string NETWORK_LIST_PATH = "Assets/Vendor/brataren/gdprclientservice/Resources/";
            public const string NETWORK_LIST_FILE = "NetworkList";
        }

        /// <summary>
        /// Event names, each with a payload key that carries the consent status; senders and
        /// listeners must use these exact strings to match.
        /// </summary>
        public static class GGEvent
        {
            public const string GDPR_CONSENT_CHANGED = "gdpr-consent-change";
            public const string GDPR_CONSENT_CHANGED__PAYLOAD__CONCENT_STATUS = "gdpr-consent-change-payload-concent-status";

            public const string GDPR_BOOT_CHECKS_COMPLETE = "gdpr-boot-complete";
            public const string GDPR_BOOT_CHECKS_COMPLETE__PAYLOAD__CONCENT_STATUS = "gdpr-boot-complete-payload-concent-status";
        }

        /// <summary>
        /// Success and error callback pair used by every IGDPRClientAPIAdapter call; each receives
        /// the typed response together with the raw response text.
        /// </summary>
        internal delegate void InternalPostStatusSuccessHandler(GGRESTBaseResponse i_response, string i_responseText);
        internal delegate void InternalPostStatusErrorHandler(GGRESTErrorResponse i_response, string i_responseText);

        /// <summary>
        /// Parameterless callback type for deleting data from the device.
        /// </summary>
        public delegate void DeleteDataFromDevice();
    }
}
