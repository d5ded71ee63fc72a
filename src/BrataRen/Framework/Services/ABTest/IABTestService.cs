/*
 * Service view of A/B testing: the registered test, whether the user is in one, the loading state
 * and a forced exit.
 */
namespace BrataRen.Framework.Services.ABTest
{
    public interface IABTestService : IService
    {
        ABTestInstanceData GetRegisteredTest();
        bool IsInABTest();
        bool IsABTestLoading();
        bool IsABTestLoaded();
        bool ForceToExitCurrentTest();
    }
}
