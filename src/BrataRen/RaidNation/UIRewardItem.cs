/*
 * Shows a reward icon with a number that counts from a previous value to a new one over
 * Constants.Game.UI_ANIMATION_TIME, and opens a tooltip above the pointer when tapped. Set starts
 * the animation, and Update advances it each frame until the target is reached.
 */
namespace BrataRen.RaidNation {
    using UnityEngine;
    using UnityEngine.UI;

    public class UIRewardItem : MonoBehaviour {
        [SerializeField] private TMPro.TextMeshProUGUI text;
        [SerializeField] private Image icon;
        [SerializeField] private Button button;
        
        private string tooltipText;

        private long current;
        private long target;
        private long delta;

        private float timer;
        private bool isAnimating;

        private void Awake() {
            this.button.onClick.AddListener(this.OnClicked);
        }

        private void OnClicked() {
            TooltipData data = new TooltipData {
                text = this.tooltipText,
                width = -1,
                offsetSize = new Vector2(0, 40),
                preferredDirection = PositionDirection.Top,
                screenPosition = Input.mousePosition
            };

            UITooltipManager.Instance.Show(data);
        }

        public void Set(Sprite sprite, long previous, long next, string tooltipText) {
            this.icon.sprite = sprite;
            this.text.text = previous.ToString();
            
            this.current = previous;
            this.target = next;
            // The delta is fixed when Set is called, so the count is linear in elapsed time.
            this.delta = this.target - this.current;

            this.timer = 0;
            this.isAnimating = true;

            this.tooltipText = tooltipText;
        }

        private void Update() {
            if (!this.isAnimating) {
                return;
            }

            this.timer += Time.deltaTime;
            float normalizedTime = this.timer / Constants.Game.UI_ANIMATION_TIME;
            float add = (float) this.delta * normalizedTime;
            // From 10 to 30 with half the animation time elapsed, this gives 10 + 20 × 0.5 = 20.
            int result = Mathf.RoundToInt(this.current + add);

            // Once the rounded value reaches the target, the exact target is shown and the
            // animation stops.
            if (result >= this.target) {
                result = (int) this.target;
                this.isAnimating = false;
            }

            // Positive values get a leading plus sign; zero and negative values are shown as they
            // are.
            this.text.text = result > 0 ? string.Format("+{0}", result) : string.Format("{0}", result);
        }
    }
}
