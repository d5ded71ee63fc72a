/*
 * Two implementation policies for A/B tests, weak and strict.
 */
namespace BrataRen.Framework.Services.ABTest
{
    public enum EnumTestImplPolicy
    {
        WEAK,
        STRICT
    }
}
