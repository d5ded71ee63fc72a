/*
 * Levels the player up when XP changes. If current XP reaches the requirement for the current
 * level, the level rises by one and the requirement is subtracted. Random gold, meat and token
 * rewards are then rolled and shown in the level-up UI, gold and meat are credited, and auto
 * battle is switched off. Requirement and reward tables are indexed by the level capped at 25. A
 * LevelSync is queued on every run, whether or not the player levelled up.
 */
using System.Collections.Generic;
using Entitas;
using BrataRen.RaidNation;
using BrataRen.RaidNation.Services;
using BrataRen.RaidNation.Services.Backend;
using UnityEngine;
using Random = UnityEngine.Random;

public class LevelSystem : ReactiveSystem<PlayerEntity>
{
    private WalletService wallet;
    private GameContext gameContext;
    private PlayerContext playerContext;
    
    public LevelSystem(Contexts contexts) : base(contexts.player)
    {
        wallet = GameServices.Wallet;
        gameContext = contexts.game;
        playerContext = contexts.player;
    }

    protected override ICollector<PlayerEntity> GetTrigger(IContext<PlayerEntity> context)
    {
        return context.CreateCollector(PlayerMatcher.XP);
    }

    protected override bool Filter(PlayerEntity entity)
    {
        // Every XP change triggers a run; Execute reads the player data entity directly.
        return true;
    }

    protected override void Execute(List<PlayerEntity> entities)
    {
        var configData = ConfigManager.GetConfigEntity("leveling_data");
        var playerData = Contexts.sharedInstance.player.playerDataEntity;

        var playerLevel = playerData.playerLevel.level;
        var xp = playerData.xP.value;

        // Levels above 25 reuse the 25th table entry. Example: level 3 with 250 XP and xpToPass[2]
        // of 200 becomes level 4 with 50 XP.
        var playerLevelClamp = Mathf.Min(25, playerLevel);
        var levelNeeded = configData.levelDataConfig.xpToPass[playerLevelClamp - 1];

        // Only one level is gained per run; ReplaceXP triggers this system again, so a surplus
        // that covers further levels is handled on later runs.
        if (xp >= levelNeeded)
        {
            AppServices.Audio.PlayEffect("level_up", 1f, 1f);
            var currentLevel = playerLevel + 1;
            xp -= levelNeeded;
            playerData.ReplacePlayerLevel(currentLevel);
            playerData.ReplaceXP(xp);

            // Rewards are rolled after ReplacePlayerLevel, so they come from the new level's row:
            // reaching level 4 uses index 3.
            var goldReward = GetRandomGoldForLevelUp();
            var meatReward = GetRandomMeatForLevelUp();
            var tokenReward = GetRandomTokenForLevelUp();

            UiContext uiContext = Contexts.sharedInstance.ui;

            // Creates the level-up UI entity on first use and replaces its rewards after that,
            // since the component is unique in the UI context.
            if (!uiContext.hasLevelUpUi)
            {
                UiEntity uiEntity = uiContext.CreateEntity();
                uiEntity.AddLevelUpUi(goldReward, meatReward, tokenReward);
            }
            else
            {
                uiContext.ReplaceLevelUpUi(goldReward, meatReward, tokenReward);
            }
            
            wallet.AddCurrency("gold", goldReward);
            wallet.AddCurrency("meat", meatReward);

            if (playerContext.playerDataEntity.isAutoBattleEnabled)
            {
                if (gameContext.isCheckAutoBattle)
                {
                    gameContext.isCheckAutoBattle = false;
                }
            
                playerContext.playerDataEntity.isAutoBattleEnabled = false;
            }
        }

        GameServices.Sync.Add(new LevelSync());
    }

    private int GetRandomMeatForLevelUp()
    {
        var configData = ConfigManager.GetConfigEntity("leveling_data");
        var playerData = Contexts.sharedInstance.player.playerDataEntity;
        var playerLevel = playerData.playerLevel.level;
        var playerLevelClamp = Mathf.Min(25, playerLevel);
        var maxMeatReward = configData.levelDataConfig.maxMeatsRewarded[playerLevelClamp - 1];
        var minMeatReward = configData.levelDataConfig.minMeatsRewarded[playerLevelClamp - 1];
        // Random.Range with int bounds excludes the maximum, so the + 1 makes the configured
        // maximum reachable.
        return Random.Range(minMeatReward, maxMeatReward + 1);
    }

    private int GetRandomTokenForLevelUp()
    {
        var configData = ConfigManager.GetConfigEntity("leveling_data");
        var playerData = Contexts.sharedInstance.player.playerDataEntity;
        var playerLevel = playerData.playerLevel.level;
        var playerLevelClamp = Mathf.Min(25, playerLevel);
        var maxReward = configData.levelDataConfig.maxTokensRewarded[playerLevelClamp - 1];
        var minReward = configData.levelDataConfig.minTokensRewarded[playerLevelClamp - 1];
        return Random.Range(minReward, maxReward + 1);
    }

    private int GetRandomGoldForLevelUp()
    {
        var configData = ConfigManager.GetConfigEntity("leveling_data");
        var playerData = Contexts.sharedInstance.player.playerDataEntity;
        var playerLevel = playerData.playerLevel.level;
        var playerLevelClamp = Mathf.Min(25, playerLevel);
        var maxReward = configData.levelDataConfig.maxGoldRewarded[playerLevelClamp - 1];
        var minReward = configData.levelDataConfig.minGoldRewarded[playerLevelClamp - 1];
        // The gold bounds are cast to int before the same inclusive roll.
        return Random.Range((int) minReward, (int) maxReward + 1);
    }
}
