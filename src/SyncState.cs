/*
 * Runs all queued sync actions, then moves to SyncAccountState. A false result is logged as
 * critical and an exception as fatal, and both route to Failed.
 */
using BrataRen.Framework.Logger;
using BrataRen.RaidNation.Services;
using System;

public class SyncState : StartState
{
	public SyncState() { }

	public override void Execute()
	{
		SyncData();
	}

	private async void SyncData()
	{
        try
        {
            bool result = await GameServices.Sync.ExecuteAllSyncActions();
            if (result)
            {
                SyncAccountState state = new SyncAccountState();
                machine.ChangeState(state);
            }
            else
            {
				logger.Critical("Cannot execute sync actions.");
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
