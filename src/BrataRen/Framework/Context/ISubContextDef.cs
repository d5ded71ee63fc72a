/*
 * Contract with an Init step and a Validate that returns a failure reason.
 */
namespace BrataRen.Framework.Context
{
    public interface ISubContextDef
    {
        void Init();

        bool Validate(out string i_notValidatedReason);
    }
}
