/*
 * Fills itself from the unique BattleCompletedUi entry of the UI context every time it appears, so
 * that entry must be set before the popup is presented. The rows from the previous showing are
 * destroyed and rebuilt from RewardsData. The fixed currencies come first in a set order, then the
 * chest, then one row per item id looked up in ConfigManager. A win is announced through
 * GameEvents.OnWin only after the popup has appeared. Continue closes this popup and FightPopup,
 * clears the battle state and presents InGameMenu.
 */
using System.Collections.Generic;
using BrataRen.RaidNation;
using BrataRen.RaidNation.Services;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace BrataRen.MenuSystem
{
    /// <summary>
    /// The battle result with one UIRewardItem row per reward earned. Continue removes
    /// BattleCompleted, so CompleteBattleSystem rebuilds the camp, pans back to camp and brings back the camp HUD.
    /// </summary>
    public class BattleCompletedPopup : Menu
    {
        [SerializeField] private TextMeshProUGUI titleText;
        [SerializeField] private Button continueButton;
        [SerializeField] private Transform rewardContainer;
        [SerializeField] private UIRewardItem rewardItemPrefab;

        /// <summary>
        /// Rows made at the last appearance. They are destroyed at the start of the next one, so
        /// rows never pile up across battles.
        /// </summary>
        private readonly List<UIRewardItem> rewardItems = new List<UIRewardItem>();
        /// <summary>
        /// Copied in OnBeforeAppear so that OnAfterAppear acts on the same result the title showed.
        /// </summary>
        private bool isWin;

        protected override void InitBeforeEnable()
        {
            base.InitBeforeEnable();
            // The row template stays hidden; each reward gets a copy.
            rewardItemPrefab.gameObject.SetActive(false);
        }

        private void Awake()
        {
            // Subscribed once in Awake and removed in OnDestroy, so showing the popup again does
            // not add a second handler.
            continueButton.onClick.AddListener(OnContinueButton);
        }

        private void OnDestroy()
        {
            continueButton.onClick.RemoveAllListeners();
        }

        protected override void OnBeforeAppear()
        {
            base.OnBeforeAppear();

            BattleCompletedUiComponent battleCompletedUi = Contexts.sharedInstance.ui.battleCompletedUi;
            isWin = battleCompletedUi.isWin;
            // The title is set from isWin only; no other result is shown.
            titleText.text = isWin ? "Victory!" : "Defeat";

            foreach (UIRewardItem item in rewardItems)
            {
                Destroy(item.gameObject);
            }
            rewardItems.Clear();

            RewardsData rewards = battleCompletedUi.rewards;
            // The first argument is the sprite name. AddReward drops any amount of zero, so a loss
            // with no gold shows no gold row.
            AddReward("xp", rewards.xp, "Experience");
            AddReward("gold", rewards.gold, "Gold");
            AddReward("trophy", rewards.trophy, "Trophies");
            AddReward("auto_battle_token", rewards.token, "Battle tokens");
            AddReward("hero_currency", rewards.heroCurrency, "Hero currency");
            AddReward("elixir", rewards.elixir, "Elixir");
            if (rewards.chest != null)
            {
                // The chest id itself serves as the sprite name, and the chest is counted as one.
                AddReward(rewards.chest, 1, "Chest");
            }
            if (rewards.items != null)
            {
                foreach (string itemId in rewards.items)
                {
                    // Each item id needs a config entity with info. Its image gives the sprite and
                    // its name the tooltip.
                    ConfigEntity itemConfig = ConfigManager.GetConfigEntity(itemId);
                    AddReward(itemConfig.info.image, 1, itemConfig.info.name);
                }
            }
        }

        protected override void OnAfterAppear()
        {
            base.OnAfterAppear();
            if (isWin)
            {
                // Dispatched after the popup has appeared, not before, so listeners run with the
                // result already on screen.
                GameEvents.OnWin.Dispatch(null);
            }
        }

        /// <summary>
        /// Rewards of zero get no row.
        /// </summary>
        private void AddReward(string spriteName, long amount, string tooltipText)
        {
            if (amount == 0)
                return;

            // Copies of the template are made under rewardContainer and switched on, because the
            // template itself is kept inactive.
            UIRewardItem item = Instantiate(rewardItemPrefab, rewardContainer);
            item.gameObject.SetActive(true);
            item.Set(SpriteManager.GetSprite(spriteName), 0, amount, tooltipText);
            rewardItems.Add(item);
        }

        private void OnContinueButton()
        {
            // The tap sound plays first, then both popups close before the battle state is
            // cleared.
            AppServices.Audio.PlayEffect("tap");
            menuManager.Close<BattleCompletedPopup>();
            menuManager.Close<FightPopup>();

            GameContext gameContext = Contexts.sharedInstance.game;
            // The check means Continue does nothing to BattleCompleted when it is already gone.
            if (gameContext.hasBattleCompleted)
            {
                gameContext.RemoveBattleCompleted();
            }
            // The pan back to camp, which drops the chests won.
            gameContext.SetMoveToArea(false, 0f);

            menuManager.Present<InGameMenu>();
        }
    }
}
