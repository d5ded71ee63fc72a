/*
 * Second startup step: asks the backend to initialise data and moves to SyncState on a true
 * result; an exception is logged as fatal and routed to Failed.
 */
using BrataRen.Framework.Logger;
using BrataRen.RaidNation.Services;
using BrataRen.RaidNation.Startup;
using System;

namespace BrataRen.RaidNation.Startup
{
	public class InitDataState : StartState
	{
		public InitDataState() { }

		public override void Execute()
		{
			InitData();
		}

		/// <summary>
		/// This is async void, so the catch here is the only place its errors are handled.
		/// </summary>
		private async void InitData()
		{
            try
            {
                bool result = await GameServices.Backend.InitData();
                if (result)
                {
                    SyncState state = new SyncState();
                    machine.ChangeState(state);
                }
            }
			catch (Exception e)
			{
				logger.Fatal(e.ToString());
				Failed();
			}
        }
	}
}
