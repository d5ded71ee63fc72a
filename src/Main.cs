using BrataRen.MenuSystem;
using BrataRen.RaidNation.Services;
using UnityEngine;

/// <summary>
/// The scene's start object. It starts the app services and then the start-up states (auth, data,
/// sync, download, resources, load); the last of them calls InitGame, which builds the game.
/// </summary>
public class Main : MonoBehaviour
{
    private static Main instance;

    public MenuManager menuManager;

    private StateMachine machine;

    public static Main Instance
    {
        get
        {
            return instance;
        }
    }

    void Awake()
    {
        instance = this;
        Application.targetFrameRate = GameConfig.Instance.targetFrameRate;

        // The state machine starts once the app services report ready.
        AppServices.Initialize(StartStates);
    }

    void StartStates()
    {
        machine = new StateMachine();
        machine.ChangeState(new AuthState());
    }

    /// <summary>
    /// Called by LoadGameState once the player's data is downloaded.
    /// </summary>
    public void InitGame()
    {
        menuManager.Initialize();

        GameObject gameNode = new GameObject("Game");
        gameNode.AddComponent<InputController>();
        gameNode.AddComponent<GameController>();

        // GameController builds the camp and the player's entities in its Start, before the next
        // frame's updates; the HUD reads them, so it is presented then. The tutorial group left
        // unfinished resumes first, so the HUD's camp checks do not start another in its place.
        Util.CallFrameDelayed(1, () =>
        {
            GameEvents.OnGameStarted.Dispatch();
            menuManager.Present<InGameMenu>();

            // The HUD fills its texts from its listeners, which came after the values were set, so
            // it is handed them once.
            InGameMenu hud = FindObjectOfType<InGameMenu>();
            PlayerContext player = Contexts.sharedInstance.player;
            PlayerEntity data = player.playerDataEntity;
            hud.OnCurrency(data, data.currency.dict);
            hud.OnPlayerLevel(data, data.playerLevel.level);
            hud.OnXP(data, data.xP.value);
            hud.OnCamp(data, data.camp.units);
            hud.OnBattleKeyTime(player.battleKeyTimeEntity, player.battleKeyTime.time);
            GameContext game = Contexts.sharedInstance.game;
            hud.OnArena(game.arenaEntity, game.arena.currentId, game.arena.currentLevel, game.arena.requiredTrophyForNextLevel);
        });
    }
}
