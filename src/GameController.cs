/*
 * Drives the Entitas simulation. On Awake it bumps a stored launch counter and builds one feature
 * holding the systems in a fixed order. Start initialises them, and each frame executes and then
 * cleans them up while adding up unscaled play time. In that order, initialisation comes first,
 * then input, merging, buildings, battle and other gameplay, then view creation and event systems,
 * and entity destruction last. Pausing saves data. Resuming re-authenticates if needed and credits
 * the time spent away to resource factories and the battle key timer.
 */
using UnityEngine;
using Entitas;
using BrataRen.Prototype;
using BrataRen.RaidNation;
using BrataRen.RaidNation.Battle;
using BrataRen.RaidNation.Player;
using BrataRen.RaidNation.Services;
using BrataRen.RaidNation.Features.Quest.System;
using BrataRen.RaidNation.Features.Item.Systems;

public class GameController : MonoBehaviour
{    
    Systems systems;
	/// <summary>
	/// Accumulated unscaled seconds since this controller began updating, unaffected by time scale.
	/// </summary>
	public float Duration { get; private set; }

	void Awake()
	{
        IncrementGameIndex();
        CreateSystems();
    }

    void CreateSystems()
    {
        var contexts = Contexts.sharedInstance;  
        systems = new Feature("Systems");
        
        systems.Add(new InitializeGameSystem(contexts));
        systems.Add(new InitializePlayerSystem(contexts));

        systems.Add(new TapSystem(contexts));
        systems.Add(new PickupSystem(contexts));
        systems.Add(new SwipeSystem(contexts));
        systems.Add(new UnitSelectSystem(contexts));
        systems.Add(new DragSystem(contexts));
        systems.Add(new PutDownSystem(contexts));
        systems.Add(new CameraSystems(contexts));
        systems.Add(new InputDestroySystem(contexts));
        systems.Add(new TestSystem(contexts.game));
        systems.Add(new InitiateMergeSystem(contexts.game));
        systems.Add(new TryMergeSystem(contexts.game));
        systems.Add(new MergeSystem(contexts.game));
        systems.Add(new CreateChestSystem(contexts));
        systems.Add(new UnlockChestSystem(contexts));

        systems.Add(new BuildingSystems(contexts));

        systems.Add(new BattleKeySystem(contexts));
        systems.Add(new ItemSystems(contexts));
        systems.Add(new QuestSystems(contexts));
        systems.Add(new VisualEffectSystem(contexts.game));
        systems.Add(new VisualEffectMoveSystem(contexts));
        systems.Add(new VFXTimeSystem(contexts));
        systems.Add(new BattleSystems(contexts));
        systems.Add(new PlayerSystems(contexts));

        //Create view needed
        systems.Add(new AddViewSystem(contexts.game));
        // Event systems come after the gameplay systems and view creation, so changes made earlier
        // in the frame reach listeners in the same frame.
        systems.Add(new UiEventSystems(contexts));
        systems.Add(new GameEventSystems(contexts));
        systems.Add(new PlayerEventSystems(contexts));
        systems.Add(new QuestEventSystems(contexts));
        //destroy
        systems.Add(new DestroyEntitySystem(contexts.game));
    }

    void Start()
	{
        // Initialize runs once in Start, after every Awake, so all systems are set up before the
        // first Execute.
        systems.Initialize();
    }

	void Update()
	{
		Duration += GameServices.Time.UnscaledDeltaTime;
        systems.Execute();
        systems.Cleanup();
    }

    void OnApplicationPause(bool isPaused) {
        if (isPaused) {
            AppServices.Data.SaveData();
        } else {
            if (!GameServices.Backend.isAuthenticated) GameServices.Backend.Authenticate();
            SaveData data = AppServices.Data.LoadData();
            // With no saved data there is no timestamp to measure from, so resuming stops here.
            if (data == null) return;
            // Saved at 1000 and resumed at 1300 gives 300, which is added to each factory's time
            // and to the battle key time.
            long offlineSeconds = BrataRen.Framework.Core.TimeUtils.GetEpochTimestamp() - data.timeStamp;

            Debug.Log("offline seconds "+offlineSeconds);
            // check factory
            var factories = Contexts.sharedInstance.game.GetGroup(GameMatcher.ResourceFactory);
            foreach (var factory in factories) {
                // The field is changed in place rather than replaced, so no Entitas change
                // notification is raised for factories.
                factory.resourceFactory.time += offlineSeconds;
            }
            // check battle
            var keyTimeEntity = Contexts.sharedInstance.player.battleKeyTimeEntity;
            // Replace raises the component change, so battle key time listeners and reactive
            // systems see the new value.
            keyTimeEntity.ReplaceBattleKeyTime(offlineSeconds+keyTimeEntity.battleKeyTime.time);
        }
    }

    /// <summary>
    /// Reads game_index (0 if absent), adds one and writes it back, once per Awake.
    /// </summary>
    private void IncrementGameIndex() {
        var count = AppServices.DB.GetInt("game_index",0) ;
        count ++;
        AppServices.DB.SetInt("game_index",count);
    }

}
