/*
 * Internal contract for the A/B test backend calls: registering, notifying a status and getting a
 * test's status. Each call takes one request object and a matching pair of success and error
 * delegates from ABTestServiceConsts, and returns void, so a caller learns the outcome only
 * through those handlers.
 */
using Newtonsoft.Json;
using BrataRen.Framework.Core;
using BrataRen.Framework.Services.User;
using BrataRen.Framework.Services.IDService;

using BrataRen.Framework.Logger;
using BrataRen.Framework.Logger.Plugin;

namespace BrataRen.Framework.Services.ABTest
{
    internal interface IABTestAPIAdapter
    {
        void Register(
            RegisterRequest i_request,
            ABTestServiceConsts.InternalRegisterSuccessHandler i_successHandler,
            ABTestServiceConsts.InternalRegisterErrorHandler i_errorHandler);
        void NotifyStatus(
            NotifyStatusRequest i_request,
            ABTestServiceConsts.InternalNotifyStatusSuccessHandler i_successHandler,
            ABTestServiceConsts.InternalNotifyStatusErrorHandler i_errorHandler);
        void GetTestStatus(
            GetTestStatusRequest i_request,
            ABTestServiceConsts.InternalGetTestStatusSuccessHandler i_successHandler,
            ABTestServiceConsts.InternalGetTestStatusErrorHandler i_errorHandler);
    }
}
