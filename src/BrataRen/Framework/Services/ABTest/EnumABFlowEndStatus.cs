/*
 * End states of an A/B test flow: none, success, fail or still in test.
 */
namespace BrataRen.Framework.Services.ABTest
{
    public enum EnumABFlowEndStatus
    {
        NONE,
        SUCCESS,
        FAIL,
        IN_TEST
    }
}
