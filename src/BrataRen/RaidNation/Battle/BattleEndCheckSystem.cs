/*
 * Decides each frame whether an active battle has ended and, if so, runs the whole end sequence.
 * Execute checks whether every ally or every enemy unit is dead, and waits while any spawn-unit
 * effect is pending. Once the battle has ended, it clears effects and triggers and records the
 * result. It then grants each reward through the private Earn and Change helpers, fills the
 * battle-completed UI, sends analytics, tears down battle entities and schedules the result popup.
 * The helpers read their amounts from the "rewards" config entity and write to the shared wallet.
 */
using System;
using System.Collections.Generic;
using Entitas;
using BrataRen.MenuSystem;
using BrataRen.RaidNation.Services;
using BrataRen.RaidNation.Services.Backend;
using Newtonsoft.Json;
using UnityEngine;
using Random = UnityEngine.Random;
using Game.Data.Export;
using BrataRen.Prototype;

namespace BrataRen.RaidNation.Battle
{
    public class BattleEndCheckSystem : Entitas.IInitializeSystem, Entitas.IExecuteSystem
    {
        /// <summary>
        /// Wallet service captured once in the constructor; every currency reward below goes
        /// through it.
        /// </summary>
        private WalletService wallet;

        private readonly GameContext gameContext;
        private readonly PlayerContext playerContext;
        private readonly EffectContext effectContext;

        private IGroup<GameEntity> allyGroup;
        private IGroup<GameEntity> enemyGroup;
        /// <summary>
        /// Pending spawn-unit effects; while any exist the battle is not judged, since the units
        /// they spawn would change the outcome.
        /// </summary>
        private IGroup<EffectEntity> spawnGroup;

        public BattleEndCheckSystem(Contexts contexts)
        {
            gameContext = contexts.game;
            playerContext = contexts.player;
            effectContext = contexts.effect;

            wallet = GameServices.Wallet;
        }

        public void Initialize()
        {
            allyGroup = gameContext.GetGroup(GameMatcher.AllOf(GameMatcher.Unit, GameMatcher.Ally));
            enemyGroup = gameContext.GetGroup(GameMatcher.AllOf(GameMatcher.Unit, GameMatcher.Enemy));
            spawnGroup = effectContext.GetGroup(EffectMatcher.SpawnUnit);
        }

        public void Execute()
        {
            // Returns early outside a battle; the end sequence below clears the battle-session
            // entity's flag so this guard stops it from running again on later frames.
            if (gameContext.isBattleActive == false)
                return;

            // IsAllDead returns true for an empty array, so a side with no units at all counts as
            // defeated.
            bool isAllAlliesDead = IsAllDead(allyGroup.GetEntities());
            bool isAllEnemiesDead = IsAllDead(enemyGroup.GetEntities());
            bool hasSpawnEffect = spawnGroup.count > 0;

            // The dead checks above are discarded while a spawn effect exists; the decision waits
            // for a later frame.
            if (hasSpawnEffect) return;
            
            bool isBattleEnded = false;
            bool isWin = false;

            // Both sides dead is a draw, which is scored as a win for rewards, stats and
            // analytics.
            if (isAllAlliesDead && isAllEnemiesDead)
            {
                isBattleEnded = true;
                Debug.Log("it is draw actually.");
                isWin = true;
            }
            else if (isAllAlliesDead)
            {
                isBattleEnded = true;
            }
            else if (isAllEnemiesDead)
            {
                isBattleEnded = true;
                isWin = true;
            }


            if (isBattleEnded)
            {
                // Runs before the rewards so no effect or trigger keeps acting on units after the
                // result is fixed.
                ClearAllEffects();

                // Replace adds the unique component if absent or overwrites it, so this works
                // whether or not an earlier result is still present.
                gameContext.ReplaceBattleCompleted(isWin);

                if(isWin)
                    playerContext.playerDataEntity.playerStats.data.winCount++;
                else
                    playerContext.playerDataEntity.playerStats.data.loseCount++;

                int earnedXp = GameUtils.GetXpAfterFight(isWin);
                GameUtils.AddXp(earnedXp);

                // Each helper both applies its reward and returns the amount for display; on a
                // loss EarnChest returns null and ChangeTrophy returns config.lose without
                // changing the wallet.
                int token = EarnTokens(isWin);
                int trophy = ChangeTrophy(isWin);
                int gold = EarnGold(isWin);
                int heroCurrency = EarnHeroCurrency(isWin);
                string chest = EarnChest(isWin);
                var items = EarnItem(isWin);
                int elixir = EarnElixir(isWin);
                // Adds gold picked up during the battle plus any still lying on the field to the
                // config gold reward, so the UI shows the combined total.
                gold += CollectDroppedGolds();
                

                UiContext uiContext = Contexts.sharedInstance.ui;
                RewardsData rewardsData = new RewardsData()
                {
                    token = token,
                    trophy = trophy,
                    heroCurrency = heroCurrency,
                    gold = gold,
                    chest = chest,
                    xp = earnedXp,
                    items = items,
                    elixir = elixir
                };
                // The UI component is checked through the context, so an existing holder is
                // replaced instead of a second entity being created.
                if (uiContext.hasBattleCompletedUi)
                {
                    uiContext.ReplaceBattleCompletedUi(isWin, rewardsData);
                }
                else
                {
                    var uiEntity = uiContext.CreateEntity();
                    uiEntity.AddBattleCompletedUi(isWin, rewardsData);
                }

                //send analytics
                gameContext.battleSessionEntity.isBattleActive = false;

                // battleInfo is read for analytics below and destroyed afterwards, so every read
                // of it must stay before the Destroy call.
                GameEntity battleInfo = gameContext.battleInfoEntity;
                string result = isWin ? "victory" : "defeat";
                AppServices.Audio.StopMusic();
                AppServices.Audio.PlayEffect(isWin ? "win" : "lose");

                List<SaveUnitData> cardData = new List<SaveUnitData>();
                // Analytics records the winning side's army, the allies on a draw; the group
                // matches only Unit plus Ally or Enemy, so dead units are included.
                IGroup<GameEntity> unitGroup = isWin ? allyGroup : enemyGroup;
                foreach (GameEntity entity in unitGroup.GetEntities())
                {
                    cardData.Add(new SaveUnitData(unitUid: null, id: entity.id.value, level: entity.level.value, position: entity.position.value, equipment: null));
                }
                string army = JsonConvert.SerializeObject(cardData);
                int unitsOnCampCount = Contexts.sharedInstance.player.playerDataEntity.camp.units.Count;
                int unitsOwnedCount = Contexts.sharedInstance.player.playerDataEntity.playerUnits.units.Count;

                // Battle duration is Time.time now minus the start time stored in battleInfo.
                AnalyticsUtils.SendBattleEndEvent(
                    battleInfo.battleInfo.opponentName,
                    battleInfo.battleInfo.userArmy,
                    battleInfo.battleInfo.opponentArmy,
                    army,
                    result,
                    Time.time - battleInfo.battleInfo.battleStartTime,
                    unitsOwnedCount,
                    unitsOnCampCount,
                    token);


                battleInfo.Destroy();
                
                // Battle groups are destroyed, while their members only lose the membership
                // component and remain as entities.
                GameEntity[] battleGroupEntities = gameContext.GetEntities(GameMatcher.BattleGroup);
                foreach (var battleGroupEntity in battleGroupEntities)
                {
                    battleGroupEntity.Destroy();
                }
                
                GameEntity[] battleGroupMembers = gameContext.GetEntities(GameMatcher.BattleGroupMember);
                foreach (var battleGroupMember in battleGroupMembers)
                {
                    battleGroupMember.RemoveBattleGroupMember();
                }

                // Presents the popup after a two-second delay through LeanTween; everything above
                // has already completed this frame.
                LeanTween.delayedCall(2f, () =>
                {
                    Main.Instance.menuManager.Present<BattleCompletedPopup>(false);
                });
            }
        }

        /// <summary>
        /// Flags every effect entity deactivated, strips the Effects list from all game entities,
        /// and removes the five trigger components from units so abilities tied to death, start,
        /// attack, damage or passive events cannot fire after the battle ends.
        /// </summary>
        private void ClearAllEffects()
        {
            IGroup<EffectEntity> effectGroup = effectContext.GetGroup(EffectMatcher.Effect);
            // Iterating the live group is fine here because setting the deactivated flag does not
            // change membership in the Effect group.
            foreach (var effect in effectGroup)
            {
                effect.isEffectDeactivated = true;
            }
            
            // GetEntities copies the group first; removing Effects while iterating the live group
            // would change it mid-loop.
            GameEntity[] allWithEffectsGroup = gameContext.GetGroup(GameMatcher.Effects).GetEntities();
            foreach (var entity in allWithEffectsGroup)
            {
                entity.RemoveEffects();
            }

            IGroup<GameEntity> unitGroup = gameContext.GetGroup(GameMatcher.Unit);
            // Removing trigger components does not affect membership in the Unit group, so the
            // live group can be iterated.
            foreach (var entity in unitGroup)
            {
                if (entity.hasOnDeathTrigger)
                    entity.RemoveOnDeathTrigger();
                if (entity.hasOnStartTrigger)
                    entity.RemoveOnStartTrigger();
                if (entity.hasOnAttackTrigger)
                    entity.RemoveOnAttackTrigger();
                if (entity.hasOnDamagedTrigger)
                    entity.RemoveOnDamagedTrigger();
                if (entity.hasOnPassiveTrigger)
                    entity.RemoveOnPassiveTrigger();
            }
        }

        /// <summary>
        /// Starts from gold already collected in the session and adds every drop not yet marked
        /// Collect, e.g. 30 collected plus drops of 5 and 10 gives 45, which is added to the wallet
        /// and returned.
        /// </summary>
        private int CollectDroppedGolds()
        {
            GameEntity[] droppedGoldEntities = gameContext.GetGroup(GameMatcher.AllOf(GameMatcher.DroppedGold).NoneOf(GameMatcher.Collect)).GetEntities();
            int inBattleCollectedGold = gameContext.battleSession.data.collectedGold;
            foreach (var entity in droppedGoldEntities)
            {
                inBattleCollectedGold += entity.droppedGold.amount;
                // Marking Collect takes the drop out of the queried group, so a second call in the
                // same battle would not count it again.
                entity.isCollect = true;
            }
            
            wallet.AddCurrency("gold", inBattleCollectedGold);

            return inBattleCollectedGold;
        }

        /// <summary>
        /// Returns null when HasEquipmentUnlockUnit is false, so RewardsData.items can be null;
        /// otherwise returns the granted item ids, possibly empty.
        /// </summary>
        private List<string> EarnItem(bool isWin)
        {
            if (ItemHelper.HasEquipmentUnlockUnit() == false)
                return null;
            
            List<string> itemEventIds = new List<string>();
            List<string> itemIds = new List<string>();

            var tutorialItems = GameServices.TutorialManager.GetTutorialItems();
            // Tutorial items are granted only on a win; on a loss, or with no tutorial items, the
            // random branch runs instead.
            if (tutorialItems != null && isWin)
            {
                foreach (var tutorialItem in tutorialItems)
                {
                    itemIds.Add(tutorialItem);
                    string itemEventId = GameUtils.AddItem(tutorialItem, 1);
                    itemEventIds.Add(itemEventId);

                }
            }
            else
            {
                ConfigEntity[] itemConfigs = ConfigManager.GetConfigEntities(ConfigMatcher.ItemConfig);
                // weights[i] belongs to itemConfigs[i], so the weighted index picks directly from
                // itemConfigs.
                float[] weights = new float[itemConfigs.Length];
                for (var i = 0; i < itemConfigs.Length; i++)
                {
                    var config = itemConfigs[i];
                    weights[i] = config.itemConfig.weight;
                }

                ItemRewardConfig itemRewardConfig = ConfigManager.GetConfigEntity("rewards").itemRewardConfig;
                // Integer Random.Range excludes its upper bound, hence the +1: winMin 1 and winMax
                // 3 yield 1, 2 or 3 items.
                int itemDropped = isWin
                    ? Random.Range(itemRewardConfig.winMin, itemRewardConfig.winMax + 1)
                    : Random.Range(itemRewardConfig.loseMin, itemRewardConfig.loseMax + 1);
                for (var i = 0; i < itemDropped; i++)
                {
                    // Weights are not changed between draws, so the same item id can be granted
                    // more than once.
                    int itemIndex = RandomUtils.GetWeightedRandomIndex(weights);
                    ConfigEntity itemEntity = itemConfigs[itemIndex];
                    string rewardItemId = itemEntity.id.value;

                    itemIds.Add(rewardItemId);
                    string itemEventId = GameUtils.AddItem(rewardItemId, 1);
                    itemEventIds.Add(itemEventId);
                }    
            }
            

            // Event ids from each AddItem go to the sync service in one ItemSync, even when the
            // list is empty.
            GameServices.Sync.Add(new ItemSync(itemEventIds));
            return itemIds;
        }

        /// <summary>
        /// Applies and returns different numbers: on a win the wallet gets config.win plus the
        /// absolute value of the session's removedTrophies, e.g. 30 and -20 give +50 while 30 is
        /// returned for display; on a loss ChangeCurrency receives 0 and config.lose is returned.
        /// </summary>
        private int ChangeTrophy(bool isWin)
        {
            TrophyRewardConfig config = ConfigManager.GetConfigEntity("rewards").trophyRewardConfig;
            double total = 0;
            if (isWin)
            {
                total = config.win + Math.Abs(gameContext.battleSession.data.removedTrophies);
            }

            wallet.ChangeCurrency("trophy", total);
            
            // A TrophySync is queued on every call, win or loss.
            GameServices.Sync.Add(new TrophySync());

            return isWin ? config.win : config.lose;
        }
        
        /// <summary>
        /// Applies and returns the same config value; EarnGold and EarnElixir below follow the same
        /// pattern with their own config and currency id.
        /// </summary>
        private int EarnHeroCurrency(bool isWin)
        {
            HeroCurrencyRewardConfigComponent config = ConfigManager.GetConfigEntity("rewards").heroCurrencyRewardConfig;
            int value = isWin ? config.win : config.lose;
            wallet.ChangeCurrency("hero_currency", value);
            
            return value;
        }

        private int EarnGold(bool isWin)
        {
            GoldRewardConfigComponent config = ConfigManager.GetConfigEntity("rewards").goldRewardConfig;
            int value = isWin ? config.onVictory : config.onLoss;
            wallet.ChangeCurrency("gold", value);
            
            return value;
        }
        
        private int EarnElixir(bool isWin)
        {
            ElixirRewardConfig config = ConfigManager.GetConfigEntity("rewards").elixirRewardConfig;
            int value = isWin ? config.win : config.lose;
            wallet.ChangeCurrency("elixir", value);
            
            return value;
        }

        /// <summary>
        /// Only a win yields a chest, either the tutorial-forced one or one of three sizes with
        /// equal chance; returns null on a loss or when CreateChest reports failure, so the UI then
        /// gets no chest id.
        /// </summary>
        private string EarnChest(bool isWin)
        {
            string chestConfigId = null;
            if (isWin)
            {
                string forcedChest = GameServices.TutorialManager.GetForcedChest();
                if (forcedChest != null)
                {
                    chestConfigId = forcedChest;
                }
                else
                {
                    // Integer Random.Range excludes 3, so the switch covers every result 0 to 2.
                    int random = Random.Range(0, 3);
                    switch (random)
                    {
                        case 0:
                            chestConfigId = "small_chest";
                            break;
                        case 1:
                            chestConfigId = "medium_chest";
                            break;
                        case 2:
                            chestConfigId = "big_chest";
                            break;

                    }
                }

                bool isSuccess = GameUtils.CreateChest(chestConfigId, false, Vector2.zero);
                if (!isSuccess)
                    return null;
            }
            return chestConfigId;
        }

        private int EarnTokens(bool isWin)
        {
            ConfigEntity rewardConfig = ConfigManager.GetConfigEntity("rewards");
            int minTokensDropped;
            int maxTokensDropped;
            float tokenDropChance;
            if (isWin)
            {
                minTokensDropped = rewardConfig.tokenRewardConfig.onVictory.minTokensDropped;
                maxTokensDropped = rewardConfig.tokenRewardConfig.onVictory.maxTokensDropped;
                tokenDropChance = rewardConfig.tokenRewardConfig.onVictory.tokenDropChance;
            }
            else
            {
                minTokensDropped = rewardConfig.tokenRewardConfig.onLoss.minTokensDropped;
                maxTokensDropped = rewardConfig.tokenRewardConfig.onLoss.maxTokensDropped;
                tokenDropChance = rewardConfig.tokenRewardConfig.onLoss.tokenDropChance;
            }

            // The float overload of Random.Range includes both ends; with tokenDropChance 0.25 a
            // roll of 0.25 or less drops tokens, about one battle in four, and a chance of 1
            // always drops.
            float dropPercentage = Random.Range(0f, 1f);
            if (dropPercentage <= tokenDropChance)
            {
                // The +1 makes maxTokensDropped inclusive: min 2 and max 4 give 2, 3 or 4 tokens.
                int amount = Random.Range(minTokensDropped, maxTokensDropped + 1);
                wallet.AddCurrency("auto_battle_token", amount);
                
                return amount;
            }

            return 0;
        }

        /// <summary>
        /// Stops at the first living unit; an empty array yields true.
        /// </summary>
        private bool IsAllDead(GameEntity[] entities)
        {
            foreach (GameEntity entity in entities)
            {
                if (entity.isDead == false)
                    return false;
            }

            return true;
        }
    }
}
