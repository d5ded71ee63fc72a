/*
 * First startup step: authenticates with the backend and moves to InitDataState on success, or to
 * the failure state through Failed on a false result or an exception.
 */
using System;
using BrataRen.Framework.Logger;
using BrataRen.RaidNation.Services;
using BrataRen.RaidNation.Startup;

public class AuthState : StartState
{
	public AuthState() { }

	public override void Execute()
	{
		Login();
	}

	/// <summary>
	/// Execute returns at once because this is async void, so errors are handled only by the catch
	/// below.
	/// </summary>
	private async void Login()
	{
        try
        {
            var result = await GameServices.Backend.Authenticate();
            if (result)
            {
                InitDataState state = new InitDataState();
                machine.ChangeState(state);
            }
            else
            {
                Failed();
            }
        }
        catch (Exception e)
        {
            logger.Fatal(e.ToString());
			Failed();
        }
    }
}
