namespace BrataRen.MenuSystem {
    using BrataRen.RaidNation.Player;
    using UnityEngine;

    /// <summary>
    /// The HUD's treasure: its amount against its size for the player's level and the rest time
    /// left. Its button, pressable only while the treasure is ready, collects it (CollectTreasure).
    /// </summary>
    public class UITreasure : MonoBehaviour, ITreasureListener, ITreasureReadyListener, ITreasureRemovedListener {
        [SerializeField] private UnityEngine.UI.Button treasureButton;
        [SerializeField] private TMPro.TextMeshProUGUI treasureText;
        [SerializeField] private TMPro.TextMeshProUGUI treasureTimerText;

        private void Awake() {
            this.treasureButton.onClick.AddListener(this.OnButtonClicked);

            PlayerEntity player = Contexts.sharedInstance.player.playerDataEntity;
            player.AddTreasureListener(this);
            player.AddTreasureReadyListener(this);
            player.AddTreasureRemovedListener(this);
        }

        private void Start() {
            // The treasure was set before the listeners came, so it is shown once from the player.
            PlayerEntity player = Contexts.sharedInstance.player.playerDataEntity;
            this.OnTreasure(player, player.treasure.amount, player.treasure.timer);
        }

        private void OnButtonClicked() {
            Contexts.sharedInstance.player.playerDataEntity.isCollectTreasure = true;
        }

        public void OnTreasure(PlayerEntity entity, double amount, float timer) {
            this.treasureText.text = amount + "/" + TreasureSystems.GetSize(entity);
            // Whole minutes and zero-padded seconds, rounded up; empty once the rest is over.
            int seconds = Mathf.CeilToInt(timer);
            this.treasureTimerText.text = seconds > 0 ? $"{seconds / 60}:{seconds % 60:00}" : "";
            this.treasureButton.interactable = entity.isTreasureReady;
        }

        public void OnTreasureReady(PlayerEntity entity) {
            this.treasureButton.interactable = true;
        }

        public void OnTreasureRemoved(PlayerEntity entity) {
            this.treasureText.text = "";
            this.treasureTimerText.text = "";
            this.treasureButton.interactable = false;
        }
    }
}
