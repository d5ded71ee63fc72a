/*
 * Runs the flow from a battle request to a loaded match as a per-frame state machine. When the
 * request entity exists and nothing is in progress, the camera and clouds tween toward the battle
 * area over one second. An asynchronous match search follows, and then the clouds part before a
 * start countdown is added and the fight popup is shown. A failed search removes the request,
 * shows an error and tweens back to camp. ChangeState writes the tween endpoints that Process
 * reads each frame, so every animated state must be entered through ChangeState.
 */
using UnityEngine;
using Entitas;
using System.Threading.Tasks;
using BrataRen.RaidNation.Services.Backend;
using BrataRen.RaidNation.Services;
using BrataRen.MenuSystem;

namespace BrataRen.RaidNation.Battle
{
    public class FindBattleSystem : IInitializeSystem, IExecuteSystem
    {
        GameContext gameContext;

        /// <summary>
        /// Holds the entity flagged with the unique battle request; clearing that flag in FindMatch
        /// empties the group.
        /// </summary>
        IGroup<GameEntity> findMatchGroup;

        /// <summary>
        /// Execute runs every frame, so without this guard a new async search would start each
        /// frame until one finished.
        /// </summary>
        bool isFinding;
        FindBattleState currentState = FindBattleState.NONE;
        /// <summary>
        /// These endpoints are written by ChangeState and read by Process; MOVE_TO_CAMP reuses the
        /// previous cloudTo as its start.
        /// </summary>
        Vector2 camFrom, camTo;
        Vector2 cloudFrom, cloudTo;
        float currentDuration;
        float duration;

        public FindBattleSystem(Contexts contexts)
        {
            this.gameContext = contexts.game;
        }

        public void Initialize()
        {
            findMatchGroup = gameContext.GetGroup(GameMatcher.EnterBattleCmd);
        }

        public void Execute()
        {
            // A new flow starts only from NONE, so a request that arrives mid-flow waits until the
            // current flow ends.
            if (findMatchGroup.count > 0 && currentState == FindBattleState.NONE)
            {
                ChangeState(FindBattleState.MOVE_TO_MID);
            }

            switch (currentState)
            {
                case FindBattleState.MOVE_TO_MID:
                // Process returns true on the first frame after elapsed time exceeds the
                // one-second duration.
                if (Process())
                {
                    ChangeState(FindBattleState.FIND_MATCH);
                }
                break;
                case FindBattleState.FIND_MATCH:
                if (!isFinding)
                {
                    isFinding = true;
                    FindMatch();
                }
                break;
                case FindBattleState.MOVE_TO_BATTLE:
                if (Process())
                {
                    // The request flag was already cleared on success, so returning to NONE does
                    // not restart the flow on the next frame.
                    ChangeState(FindBattleState.NONE);
                    // FindMatch added LoadBattle to the request entity, so this is that same
                    // entity.
                    GameEntity loadEntity = gameContext.loadBattleEntity;
                    loadEntity.AddBattleStartCountdown(3.5f);

                    Main.Instance.menuManager.Close<FightLoadingPopup>();
                    Main.Instance.menuManager.Present<FightPopup>();
                }
                break;
                case FindBattleState.MOVE_TO_CAMP:
                {
                    if (Process())
                    {
                        ChangeState(FindBattleState.NONE);
                    }
                }
                break;
            }
        }

        /// <summary>
        /// NONE and FIND_MATCH have no case here and only update currentState.
        /// </summary>
        void ChangeState(FindBattleState newState)
        {
            switch (newState)
            {
                case FindBattleState.MOVE_TO_MID:
                    GameEvents.OnSwipedToBattle.Dispatch(null);
                    Main.Instance.menuManager.Present<FightLoadingPopup>();
                    currentDuration = 0;
                    duration = 1;
                    camFrom = (Vector2)gameContext.cameraEntity.position.value;
                    camTo = new Vector2(Constants.Game.BATTLE_AREA_ORIGIN.x, 0);
                    // Clouds start at their camp position and end centred on the camera target,
                    // which covers the view during the search.
                    cloudFrom = (Vector2)Constants.Game.CLOUD_CAMP_POS;
                    cloudTo = camTo;
                    break;
                case FindBattleState.MOVE_TO_BATTLE:
                    currentDuration = 0;
                    duration = 1;
                    // The camera already stopped at the battle area x while searching, so it stays
                    // there while the clouds part.
                    camFrom = (Vector2)gameContext.cameraEntity.position.value;
                    camTo = new Vector2(Constants.Game.BATTLE_AREA_ORIGIN.x, 0);

                    cloudFrom = camFrom;
                    cloudTo = (Vector2)Constants.Game.CLOUD_FIGHT_POS;
                    break;
                case FindBattleState.MOVE_TO_CAMP:
                    currentDuration = 0;
                    duration = 1;
                    camFrom = (Vector2)gameContext.cameraEntity.position.value;
                    camTo = new Vector2(0, 0);

                    // Clouds start where the previous tween left them; after MOVE_TO_MID that is
                    // the battle area camera target.
                    cloudFrom = cloudTo;
                    cloudTo = (Vector2)Constants.Game.CLOUD_CAMP_POS;
                    break;
            }

            currentState = newState;
        }

        /// <summary>
        /// Steps the camera and every cloud entity with unscaled time, so the game time scale does
        /// not slow the transition.
        /// </summary>
        bool Process()
        {
            currentDuration += GameServices.Time.UnscaledDeltaTime;
            Vector3 cameraPos = Easing.Vector3Tween(camFrom, camTo, currentDuration, duration, Easing.Functions.Linear);
            gameContext.cameraEntity.ReplacePosition(cameraPos);

            Vector3 cloudPos = Easing.Vector3Tween(cloudFrom, cloudTo, currentDuration, duration, Easing.Functions.Linear);
            IGroup<GameEntity> cloudGroup = gameContext.GetGroup(GameMatcher.Cloud);
            foreach(GameEntity cloud in cloudGroup)
            {
                cloud.ReplacePosition(cloudPos);
            }

            // With a duration of one, an elapsed 1.02 gives a ratio above 1 and ends the tween.
            return currentDuration / duration > 1f;
        }

        /// <summary>
        /// Execute cannot await this async void method, so the method reports its result by
        /// changing state itself.
        /// </summary>
        async void FindMatch()
        {
            float value = Random.Range(0, 1f);
            MatchData data;
            if(GameServices.TutorialManager.IsFirstMatch())
            {
                data = LoadNPC("first_match");
                // The short await makes the NPC paths resume asynchronously, as the backend path
                // does, rather than finishing inside the calling Execute.
                await Task.Delay(1);
            }
            else if (value <= Constants.Game.CHEST_ENEMY_CHANCE)
            {
                data = LoadNPC("chest");
                await Task.Delay(1);
            }
            else
            {
                string forcedOpponentName = "";
                data = await GameServices.Backend.FindMatch(forcedOpponentName);
            }
            
            if (data != null)
            {
                // The unique request entity becomes the holder of the loaded battle and its
                // session.
                GameEntity entity = findMatchGroup.GetSingleEntity();
                entity.AddLoadBattle(data);
                entity.AddBattleSession(new BattleSessionData());
                entity.isEnterBattleCmd = false;

                // The speed-up preference defaults to false when nothing has been saved.
                entity.isSpeedUp = AppServices.DB.GetBool("battle_speed_up", false);

                TrophyRewardConfig config = ConfigManager.GetConfigEntity("rewards").trophyRewardConfig;                
                // The loss penalty is applied before the battle, and the count never goes below
                // zero; the actual drop is recorded. Example: 10 trophies with a lose value of -25
                // give max(-15, 0) = 0, so 10 is stored as removedTrophies.
                double previousTrophyCount = Contexts.sharedInstance.player.playerDataEntity.currency.dict["trophy"];
                Contexts.sharedInstance.player.playerDataEntity.currency.dict["trophy"] = System.Math.Max(Contexts.sharedInstance.player.playerDataEntity.currency.dict["trophy"] + config.lose, 0);

                previousTrophyCount -= Contexts.sharedInstance.player.playerDataEntity.currency.dict["trophy"];
                entity.battleSession.data.removedTrophies = previousTrophyCount;

                GameServices.Sync.Add(new TrophySync());
                ChangeState(FindBattleState.MOVE_TO_BATTLE);
            }
            else
            {
                // A null result destroys the request entity, so a later request can start a fresh
                // flow.
                GameEntity findMatchEntity = findMatchGroup.GetSingleEntity();
                findMatchEntity.Destroy();
                
                // The popups swap two frames later rather than at once.
                Util.CallFrameDelayed(2, () =>
                {
                    Main.Instance.menuManager.Close<FightLoadingPopup>();
                    Main.Instance.menuManager.Present<InGameMenu>();
                });                

                UIUtils.ShowGenericPopup("Error occured", "Please try again later.", "OK", null);
                ChangeState(FindBattleState.MOVE_TO_CAMP);
            }
            // State has already moved on from FIND_MATCH by this point, so resetting the guard
            // only prepares it for the next search.
            isFinding = false;
        }

        /// <summary>
        /// Builds match data from a bundled JSON opponent under Data/NPC, keyed by id, with level
        /// fixed at one and xp at zero.
        /// </summary>
        MatchData LoadNPC(string id)
        {
           
            TextAsset textAsset = Resources.Load<TextAsset>("Data/NPC/" + id);
            UserData data = Newtonsoft.Json.JsonConvert.DeserializeObject<UserData>(textAsset.text);

            MatchData match = new MatchData();
            match.opponentArmy = data.userArmy;
            match.opponentAvatar = data.userAvatar;
            match.opponentLevel = 1;
            match.opponentName = data.userName;
            match.opponentTrophy = data.userTrophy;
            match.opponentXp = 0;

            return match;
        }
    }
}
