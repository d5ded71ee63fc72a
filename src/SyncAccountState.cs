/*
 * Fetches the account from the backend and moves to DownloadArmyState. On a Nakama
 * ApiResponseException with status 404 it drops the session and restarts at AuthState. Any other
 * error goes to Failed.
 */
using BrataRen.Framework.Logger;
using BrataRen.RaidNation.Services;
using Nakama;
using System;

public class SyncAccountState : StartState
{
	public SyncAccountState() { }

	public override void Execute()
	{
		Sync();
	}
	
	private async void Sync()
	{
		try
		{
			await GameServices.Backend.FetchAccount();
			DownloadArmyState state = new DownloadArmyState();
			machine.ChangeState(state);
		}
		catch (Exception e)
		{
			// The error is logged as fatal before the status check, including on the 404 path.
			logger.Fatal(e.ToString());
            if (e is ApiResponseException exception)
            {
                if (exception.StatusCode == 404)
                {
                    logger.Warning("Couldn't find account. Creating new one.");
                    GameServices.Backend.InvalidateSession();
                    machine.ChangeState(new AuthState());
                }
                else
                {
                    Failed();
                }
            }
            else
            {
                Failed();
            }
        }
	}
}
