/*
 * Fieldless flag for the Input context; InputMatcher.OnGUI selects entities carrying it.
 */
using Entitas;

[Input]
public class OnGUIComponent : IComponent
{
}
