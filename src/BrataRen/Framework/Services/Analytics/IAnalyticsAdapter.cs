/*
 * Declares the analytics constants, the public analytics service and the adapter contract for each
 * analytics implementation. The service's tracking calls include a server revenue event that names
 * its implementation, and events are published as AnalyticsImplementationEvent. The adapter
 * repeats the tracking calls without that name, links back to its service through SetService, and
 * reports its own name through GetImplementationId. Adapters also have Awake, Start and Destroy
 * lifecycle calls and an IsReady check, and they take configuration as string-producing functions
 * stored under the Context keys.
 */
using System;
using System.Collections.Generic;
using BrataRen.Framework.Core;
using BrataRen.Framework.Logger;
using BrataRen.Framework.GGAnalytics.SDK;
using BrataRen.MenuSystem;
using BrataRen.Framework.Services.IDService;
using BrataRen.Framework.Services.User;

#pragma warning disable

namespace BrataRen.Framework.Services.Analytics
{
    public static class AnalyticsServiceConsts
    {
        public const string SERVICE_MODULE_NAME = "ANALYTICS-API";

        public const string SDK_VERSION = "2.3.1";

        /// <summary>
        /// Names for analytics configuration lookups. NAME identifies the context, and each KEY__
        /// constant names one setting, such as the application ID, the environment or the buffer
        /// type.
        /// </summary>
        public static class Context
        {
            public const string NAME                                   = "AnalyticsService";
            public const string KEY__APPLICATION_ID                    = "ApplicationId";
            public const string KEY__APPLICATION_VERSION               = "ApplicationVersion";
            public const string KEY__USER_UNIQUE_ID                    = "UserUniqueId";
            public const string KEY__IDFA                              = "IDFA";
            public const string KEY__PAYLOAD_EXTRAS                    = "PayloadExtras";
            public const string KEY__ADJUST_APP_TOKEN                  = "AdjustAppToken";
            public const string KEY__ADJUST_REVENUE_EVENT_TOKEN        = "AdjustRevenueEventToken";
            public const string KEY__ADJUST_ATTRIBUTION_EVENT_TOKEN    = "AdjustAttributionEventToken";
            public const string KEY__ADJUST_CUSTOM_EVENT_TOKEN_MAP     = "AdjustCustomEventTokenMap";
            public const string KEY__ENVIRONMENT                       = "Environment";
            public const string KEY__BUFFER_TYPE                       = "BufferType";
        }
    }

    public interface IAnalyticsService : IService
    {
        /// <summary>
        /// Returns object rather than a typed event, so the caller must cast the result;
        /// i_implementation names the implementation the event is for, and parameters default to
        /// null.
        /// </summary>
        object CreateServerRevenueEvent(string i_implementation, int i_amount, Dictionary<string, string> i_parameters = null);
        void TrackRevenue(int amount, Dictionary<string, string> parameters = null);
        void TrackEvent(string eventName, Dictionary<string, string> eventData = null);
        void PublishEvent(AnalyticsImplementationEvent e);
        void DestroyAnalyticsData();
    }

    public interface IAnalyticsAdapter
    {
        void SetService(AnalyticsService i_service);
        IAnalyticsService GetService();

        object CreateServerRevenueEvent(int i_amount, Dictionary<string, string> i_parameters = null);
        void TrackRevenue(int i_amount, Dictionary<string, string> i_parameters = null);
        void TrackEvent(string i_eventName, Dictionary<string, string> i_eventData = null);

        /// <summary>
        /// Values arrive as Func&lt;string&gt; rather than as strings, so a value can be computed
        /// when it is read instead of being fixed when it is registered.
        /// </summary>
        void AddConfigFromContext(string i_key, Func<string> i_data);
        void RemoveConfigFromContext(string i_key);

        void Start();
        void Awake();
        void Destroy();

        bool IsReady();

        string GetImplementationId();

        void DestroyAnalyticsData();
    }
}
