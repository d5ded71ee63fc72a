namespace BrataRen.MenuSystem {
    using BrataRen.RaidNation.Services;
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// Announces the arena the player has just reached (NewArenaUi). Closing consumes the
    /// NewArenaUi, so the HUD does not show the popup again, and lets the tutorial check the camp.
    /// </summary>
    public class NewArenaPopup : Menu {
        [SerializeField] private Button closeButton;
        [SerializeField] private TMPro.TextMeshProUGUI arenaText;
        [SerializeField] private TMPro.TextMeshProUGUI heartText;

        private void Start() {
            this.closeButton.onClick.AddListener(this.OnCloseButton);
        }

        private void OnDestroy() {
            this.closeButton.onClick.RemoveAllListeners();
        }

        protected override void OnBeforeAppear() {
            base.OnBeforeAppear();

            GameContext gameContext = Contexts.sharedInstance.game;
            this.arenaText.text = gameContext.hasArena ? string.Format("ARENA {0}", gameContext.arena.currentLevel) : string.Empty;
            UiContext uiContext = Contexts.sharedInstance.ui;
            this.heartText.text = uiContext.hasNewArenaUi ? uiContext.newArenaUi.heart.ToString() : string.Empty;
        }

        private void OnCloseButton() {
            AppServices.Audio.PlayEffect("tap");
            if (Contexts.sharedInstance.ui.hasNewArenaUi) {
                Contexts.sharedInstance.ui.newArenaUiEntity.Destroy();
            }

            this.menuManager.Close<NewArenaPopup>();
            GameEvents.OnCampLoaded.Dispatch(null);
        }
    }
}
