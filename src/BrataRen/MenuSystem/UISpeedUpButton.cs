/*
 * Toggles double speed on the battle session entity and shows x1 or x2 on a button label. In Awake
 * it registers itself on a dedicated listener entity in the game context, so both setting and
 * removing the speed-up flag call UpdateUI. That entity is destroyed along with the component.
 */
namespace BrataRen.MenuSystem {
    using UnityEngine;

    public class UISpeedUpButton : MonoBehaviour, ISpeedUpListener, ISpeedUpRemovedListener {
        [SerializeField] private UnityEngine.UI.Button button;
        [SerializeField] private TMPro.TextMeshProUGUI text;
        private GameEntity listenerEntity;

        private void Awake() {
            this.button.onClick.AddListener(this.OnButtonClicked);

            GameContext gameContext = Contexts.sharedInstance.game;
            listenerEntity = gameContext.CreateEntity();
            listenerEntity.AddSpeedUpListener(this);
            listenerEntity.AddSpeedUpRemovedListener(this);
        }

        private void OnDestroy() {
            listenerEntity.Destroy();
        }

        private void OnButtonClicked() {
            GameEntity gameEntity = Contexts.sharedInstance.game.battleSessionEntity;
            // The label is not set here; it is refreshed by the speed-up listener callbacks. The
            // new flag value picks the analytics event name.
            gameEntity.isSpeedUp = !gameEntity.isSpeedUp;
            AnalyticsUtils.SendUIEvent(gameEntity.isSpeedUp ? "x2_on" : "x2_off", "FightPopup");
        }

        public void OnSpeedUp(GameEntity entity) {
            this.UpdateUI();
        }

        public void OnSpeedUpRemoved(GameEntity entity) {
            this.UpdateUI();
        }

        public void UpdateUI() {
            GameContext gameContext = Contexts.sharedInstance.game;
            // Reads the flag directly rather than using the callback's entity, and shows x1 when
            // there is no battle session at all.
            this.text.text = gameContext.hasBattleSession && gameContext.battleSessionEntity.isSpeedUp ? "x2" : "x1";
        }
    }
}
