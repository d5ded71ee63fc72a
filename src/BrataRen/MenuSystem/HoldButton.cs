namespace BrataRen.MenuSystem {
    using UnityEngine;
    using UnityEngine.Events;
    using UnityEngine.EventSystems;
    using UnityEngine.UI;

    /// <summary>
    /// Button that raises onTrigger once when tapped and, while held down, again and again after a
    /// short delay.
    /// </summary>
    public class HoldButton : Button, IPointerDownHandler, IPointerUpHandler {
        public UnityEvent onTrigger = new UnityEvent();

        [SerializeField] private float holdDelay = 0.5f;
        [SerializeField] private float repeatInterval = 0.15f;

        private bool isHeld;
        private bool hasRepeated;
        private float timer;

        private void Awake() {
            this.onClick.AddListener(this.OnClicked);
        }

        private void OnClicked() {
            // The click that ends a hold which already triggered does not trigger once more.
            if (!this.hasRepeated) {
                this.onTrigger.Invoke();
            }
            this.hasRepeated = false;
        }

        public void OnPointerDown(PointerEventData eventData) {
            this.isHeld = true;
            this.hasRepeated = false;
            this.timer = this.holdDelay;
        }

        public void OnPointerUp(PointerEventData eventData) {
            this.isHeld = false;
        }

        private void Update() {
            if (!this.isHeld || !this.interactable) {
                return;
            }

            this.timer -= Time.unscaledDeltaTime;
            if (this.timer <= 0) {
                this.timer = this.repeatInterval;
                this.hasRepeated = true;
                this.onTrigger.Invoke();
            }
        }
    }
}
