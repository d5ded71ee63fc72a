namespace BrataRen.MenuSystem {
    using BrataRen.RaidNation.Services;
    using UnityEngine;

    /// <summary>
    /// Hint finger showing the swipe to battle once the camp has been left idle for a while with
    /// units placed and no tutorial running.
    /// </summary>
    public class UISwipeFinger : MonoBehaviour {
        [SerializeField] private GameObject finger;
        [SerializeField] private float idleTime = 5f;

        private float timer;

        public void ResetTimer() {
            this.timer = 0;
            this.finger.SetActive(false);
        }

        private void Update() {
            this.timer += Time.unscaledDeltaTime;
            bool show = this.timer >= this.idleTime
                && Contexts.sharedInstance.player.playerDataEntity.camp.units.Count > 0
                && GameServices.TutorialManager.CanShowTutorialFingers();
            if (this.finger.activeSelf != show) {
                this.finger.SetActive(show);
            }
        }
    }
}
