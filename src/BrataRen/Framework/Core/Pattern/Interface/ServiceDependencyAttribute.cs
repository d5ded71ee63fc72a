using System;

namespace BrataRen.Framework.Core.Pattern.Interface
{
    /// <summary>
    /// Marks a service field that ServiceLocator fills, before Awake, with the service loaded
    /// under the given type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class ServiceDependencyAttribute : Attribute
    {
        public Type ServiceType { get; }

        public ServiceDependencyAttribute(Type i_serviceType)
        {
            ServiceType = i_serviceType;
        }
    }
}
