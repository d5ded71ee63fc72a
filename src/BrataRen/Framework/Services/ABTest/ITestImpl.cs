/*
 * Hook for one test, keyed by its slug, called on registration and on exit.
 */
namespace BrataRen.Framework.Services.ABTest
{
    public interface ITestImpl
    {
        string TestSlug { get; }
        void RegisterSuccessHandler(ABTestInstanceData i_testInstanceData);
        void ExitTestHandler(string i_testKey);
    }
}
