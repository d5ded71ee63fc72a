using Entitas;

namespace BrataRen.Prototype
{
    /// <summary>
    /// Destroys the input entities the input systems have consumed (marked InputDestroy).
    /// </summary>
    public class InputDestroySystem : IExecuteSystem
    {
        private readonly IGroup<InputEntity> consumed;

        public InputDestroySystem(Contexts contexts)
        {
            consumed = contexts.input.GetGroup(InputMatcher.InputDestroy);
        }

        public void Execute()
        {
            foreach (InputEntity e in consumed.GetEntities())
            {
                e.Destroy();
            }
        }
    }
}
