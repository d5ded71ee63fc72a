/*
 * Final startup step, run synchronously: builds the player info entity from the backend account,
 * starts the game, queues a client-version sync, may show a change log, and then completes the
 * machine.
 */
using BrataRen.Framework.Logger;
using BrataRen.RaidNation;
using BrataRen.RaidNation.Services;
using BrataRen.RaidNation.Services.Backend;

public class LoadGameState : State
{
	public LoadGameState()
	{
	}

	public override void Execute()
	{
        if (!GameServices.Backend.IsProfileCreated())
        {
            // The popup is presented without waiting, so loading continues right away.
            Main.Instance.menuManager.Present<DisplayNamePopup>();
        }

        var account = GameServices.Backend.GetAccount();
        
        Contexts.sharedInstance.player.CreateEntity().AddPlayerInfo(account.User.DisplayName, account.User.AvatarUrl);
        
		Main.Instance.InitGame();
        GameServices.Sync.Add(new ClientVersionSync());
        
        ShowChangeLog();
        
        machine.Complete();
    }

    private void ShowChangeLog()
    {
        // The change log is considered only after these three tutorial groups are done. It shows
        // when save data exists but no version is stored, or when the stored version differs from
        // the running one.
        if (AppServices.TutorialService.IsGroupCompleted("farm_3") &&
            AppServices.TutorialService.IsGroupCompleted("upgrade_1") &&
            AppServices.TutorialService.IsGroupCompleted("new_unit"))
        {
            var lastVersion = AppServices.DB.GetString("last_version", null);
            bool hasSaveData = AppServices.DB.HasKey("savedata");
            if ((lastVersion == null && hasSaveData) || (lastVersion != null && !lastVersion.Equals(UnityEngine.Application.version)))
            {
                Main.Instance.menuManager.Present<ChangeLogPopup>();
            }
        }
        
        // The current version is stored on every run, even when the tutorial check fails, so the
        // next launch compares against it.
        AppServices.DB.SetString("last_version", UnityEngine.Application.version, true);
    }
}
