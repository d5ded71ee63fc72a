using Entitas;
using BrataRen.RaidNation.Services;
using BrataRen.RaidNation.Services.Backend;

namespace BrataRen.RaidNation.Battle
{
    /// <summary>
    /// While the player has auto battle enabled and is in camp, counts down NextBattleTimer on a
    /// CheckAutoBattle entity and then starts a battle as the Fight button does, paying one
    /// auto_battle_token. Without tokens or camp units auto battle switches off.
    /// </summary>
    public class AutoBattleSystem : IInitializeSystem, IExecuteSystem
    {
        GameContext gameContext;
        PlayerContext playerContext;
        IGroup<GameEntity> campUnitGroup;

        public AutoBattleSystem(Contexts contexts)
        {
            gameContext = contexts.game;
            playerContext = contexts.player;
        }

        public void Initialize()
        {
            // Units that are neither ally nor enemy are the ones placed in camp.
            campUnitGroup = gameContext.GetGroup(GameMatcher.AllOf(GameMatcher.Unit).NoneOf(GameMatcher.Ally, GameMatcher.Enemy));
        }

        public void Execute()
        {
            PlayerEntity player = playerContext.playerDataEntity;
            bool inCamp = !gameContext.isEnterBattleCmd && !gameContext.hasBattleSession;
            if (player == null || !player.isAutoBattleEnabled || !inCamp)
            {
                // The countdown starts afresh each time the player is back in camp.
                if (gameContext.isCheckAutoBattle)
                    gameContext.isCheckAutoBattle = false;
                return;
            }

            GameEntity check = gameContext.checkAutoBattleEntity;
            if (check == null)
            {
                check = gameContext.CreateEntity();
                check.isCheckAutoBattle = true;
                check.AddNextBattleTimer(Constants.Game.AUTO_BATTLE_NEXT_DURATION);
                return;
            }

            float timer = check.nextBattleTimer.value - GameServices.Time.UnscaledDeltaTime;
            if (timer > 0)
            {
                check.ReplaceNextBattleTimer(timer);
                return;
            }

            check.Destroy();
            if (campUnitGroup.count == 0 || !GameServices.Wallet.CanAfford("auto_battle_token", 1d))
            {
                player.isAutoBattleEnabled = false;
                return;
            }

            GameServices.Wallet.SpendCurrency("auto_battle_token", 1d);
            Main.Instance.menuManager.CloseAll();

            GameEntity battleEntity = gameContext.CreateEntity();
            battleEntity.isEnterBattleCmd = true;
            battleEntity.isAutoBattled = true;

            AppServices.Audio.PlayEffect("swipe_to_battle", 1, 1);
            GameServices.Sync.Add(new ArmySync());
        }
    }
}
