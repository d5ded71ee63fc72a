namespace BrataRen.MenuSystem {
    using BrataRen.RaidNation;
    using BrataRen.RaidNation.Services;
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// Shows the player's new level and the rewards rolled for it (LevelUpUi). Closing consumes the
    /// LevelUpUi, so the HUD does not show the popup again, and lets the tutorial check the camp.
    /// </summary>
    public class LevelUpPopup : Menu {
        [SerializeField] private Button closeButton;
        [SerializeField] private TMPro.TextMeshProUGUI levelText;
        [SerializeField] private UIRewardItem goldReward;
        [SerializeField] private UIRewardItem meatReward;
        [SerializeField] private UIRewardItem tokenReward;

        private void Start() {
            this.closeButton.onClick.AddListener(this.OnCloseButton);
        }

        private void OnDestroy() {
            this.closeButton.onClick.RemoveAllListeners();
        }

        protected override void OnBeforeAppear() {
            base.OnBeforeAppear();

            this.levelText.text = Contexts.sharedInstance.player.playerDataEntity.playerLevel.level.ToString();
            UiContext uiContext = Contexts.sharedInstance.ui;
            if (!uiContext.hasLevelUpUi) {
                return;
            }

            // The rewards count up from zero to the amounts granted.
            LevelUpUiComponent rewards = uiContext.levelUpUi;
            this.goldReward.Set(SpriteManager.GetSprite("gold"), 0, rewards.gold, "Gold");
            this.meatReward.Set(SpriteManager.GetSprite("meat"), 0, rewards.meat, "Meat");
            this.tokenReward.Set(SpriteManager.GetSprite("auto_battle_token"), 0, rewards.token, "Battle tokens");
        }

        private void OnCloseButton() {
            AppServices.Audio.PlayEffect("tap");
            if (Contexts.sharedInstance.ui.hasLevelUpUi) {
                Contexts.sharedInstance.ui.levelUpUiEntity.Destroy();
            }

            this.menuManager.Close<LevelUpPopup>();
            GameEvents.OnCampLoaded.Dispatch(null);
        }
    }
}
