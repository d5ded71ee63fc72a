/*
 * Contract for objects that check themselves and return true or false.
 */
namespace BrataRen.Framework.Core
{
    public interface IValidatable
    {
        bool Validate();
    }
}
