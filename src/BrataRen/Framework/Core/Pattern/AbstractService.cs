using System;
using BrataRen.Framework.Logger;
using BrataRen.Framework.Services;

namespace BrataRen.Framework.Core.Pattern
{
    /// <summary>
    /// Base of services that declare their dependencies as [ServiceDependency] fields. A subclass
    /// writes plain public Awake/Start/Destroy methods; when it does not list IService (or an
    /// interface derived from it) itself, the lifecycle calls are forwarded to those methods here.
    /// </summary>
    public abstract class AbstractService : IService
    {
        protected readonly LogWriter logger;

        /// <summary>
        /// The dependency list is unused: dependencies come from [ServiceDependency] fields, and
        /// every caller passes null.
        /// </summary>
        protected AbstractService(Type[] i_dependencies)
        {
            logger = GGLogger.GetLogWriter(GetType());
        }

        void IService.Awake() { Forward(nameof(IService.Awake)); }

        void IService.Start() { Forward(nameof(IService.Start)); }

        void IService.Destroy() { Forward(nameof(IService.Destroy)); }

        private void Forward(string i_methodName)
        {
            var method = GetType().GetMethod(i_methodName, Type.EmptyTypes);
            if (method != null)
            {
                ((Action)Delegate.CreateDelegate(typeof(Action), this, method))();
            }
        }
    }
}
