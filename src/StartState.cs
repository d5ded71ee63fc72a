
/// <summary>
/// Base for startup steps; Failed routes to AuthFailState with an optional message.
/// </summary>
public class StartState : State
{
	public StartState() { }
	
	protected void Failed(string errorText = null)
	{
		AuthFailState state = new AuthFailState(errorText);
		machine.ChangeState(state);
	}
}
