using System;
using System.Collections.Generic;
using System.Reflection;
using BrataRen.Framework.Core.Pattern.Interface;
using BrataRen.Framework.Logger;

namespace BrataRen.Framework.Services
{
    /// <summary>
    /// Registry of the running services, keyed by the exact type they were loaded under: a service
    /// loaded as AudioService is not found by asking for IAudioService.
    /// </summary>
    public class ServiceLocator
    {
        private static ServiceLocator instance;

        public static ServiceLocator Instance
        {
            get { return instance ?? (instance = new ServiceLocator()); }
        }

        private readonly Dictionary<Type, IService> services = new Dictionary<Type, IService>();
        private readonly LogWriter logger = GGLogger.GetLogWriter(typeof(ServiceLocator));

        /// <summary>
        /// Registers the services (a service already under the same key is destroyed and
        /// replaced), fills their [ServiceDependency] fields, then calls Awake on each and after
        /// that Start on each.
        /// </summary>
        public void LoadServices(Dictionary<Type, IService> i_services)
        {
            foreach (KeyValuePair<Type, IService> pair in i_services)
            {
                if (services.TryGetValue(pair.Key, out IService old) && old != pair.Value)
                {
                    old.Destroy();
                }
                services[pair.Key] = pair.Value;
            }
            foreach (IService service in i_services.Values)
            {
                InjectDependencies(service);
            }
            foreach (IService service in i_services.Values)
            {
                service.Awake();
            }
            foreach (IService service in i_services.Values)
            {
                service.Start();
            }
        }

        /// <summary>
        /// The service loaded under exactly T, or null.
        /// </summary>
        public T GetService<T>() where T : class
        {
            services.TryGetValue(typeof(T), out IService service);
            return service as T;
        }

        private void InjectDependencies(IService i_service)
        {
            for (Type type = i_service.GetType(); type != null; type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var dependency = field.GetCustomAttribute<ServiceDependencyAttribute>();
                    if (dependency == null)
                    {
                        continue;
                    }
                    if (!services.TryGetValue(dependency.ServiceType, out IService provider))
                    {
                        logger.Fatal(string.Format("{0} needs {1}, which is not loaded", type.Name, dependency.ServiceType.Name));
                    }
                    field.SetValue(i_service, provider);
                }
            }
        }
    }
}
