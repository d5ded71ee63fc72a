/*
 * Downloads player data from the backend and then moves to ResourceLoadState; any exception is
 * logged as fatal and sends the machine to the failure state.
 */
using BrataRen.Framework.Logger;
using BrataRen.RaidNation.Services;
using BrataRen.RaidNation.Startup;
using System;

public class DownloadArmyState : StartState
{
    public DownloadArmyState(){}

    public override void Execute()
    {
        Download();
    }

    private async void Download()
    {
        try
        {
            await GameServices.Backend.DownloadPlayerData();
            var state = new ResourceLoadState();
            machine.ChangeState(state);
        }
        catch (Exception e)
        {
			logger.Fatal(e.ToString());
			Failed();
        }
    }
}
