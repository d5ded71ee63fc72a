/*
 * Two dispatch kinds, ONCE and CONTINIOUS; ONCE is the zero default.
 */
namespace BrataRen.Framework.Core.EventSystem
{
    public enum EnumDispatchType
    {
        ONCE,
        CONTINIOUS,
    }
}
