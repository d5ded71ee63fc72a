/*
 * Initialisation stores the config first. It then registers fresh persistency, user, analytics and
 * GDPR service instances with the ServiceLocator in one batch, keyed by their interface types.
 * Only after that does it dispatch the init-complete event. So code that reacts to that event can
 * already look up these services and read Config.
 */
using System;
using System.Collections.Generic;
using BrataRen.Framework.Core.EventSystem;
using BrataRen.Framework.Core.Persistency;
using BrataRen.Framework.Services;
using BrataRen.Framework.Services.Analytics;
using BrataRen.Framework.Services.Database;
using BrataRen.Framework.Services.DataPolicy;
using BrataRen.Framework.Services.User;

namespace BrataRen.Framework.Core.App
{
    /// <summary>
    /// Starts the core services every game needs, then raises "ggapp-init-complete".
    /// </summary>
    public static class GGApp
    {
        /// <summary>
        /// The configuration of the last Init.
        /// </summary>
        public static GGAppConfig Config { get; private set; }

        public static void Init(GGAppConfig i_config)
        {
            // Config is set before any service is created or loaded, so code run during loading
            // that reads GGApp.Config sees this call's value.
            Config = i_config;
            ServiceLocator.Instance.LoadServices(new Dictionary<Type, IService>
            {
                { typeof(IPersistencyService), new PersistencyService() },
                { typeof(IUserService), new UserService() },
                { typeof(IAnalyticsService), new AnalyticsService() },
                { typeof(IGDPRClientService), new GDPRClientService() }
            });
            // The event is raised only after LoadServices has returned.
            EventDispatcher.DispatchEvent(CoreAppConsts.GGEvent.GGAPP_INIT_COMPLETE);
        }
    }
}
