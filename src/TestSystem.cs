using Entitas;

/// <summary>
/// Debug hook in the game loop for trying things out on the game context; it does nothing.
/// </summary>
public class TestSystem : IExecuteSystem
{
    public TestSystem(GameContext context)
    {
    }

    public void Execute()
    {
    }
}
