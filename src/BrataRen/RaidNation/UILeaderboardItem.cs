/*
 * Fills one leaderboard row and, for the current user's row, keeps its visible content pinned to
 * the top or bottom edge of the scroll viewport when the row scrolls out of view. The row's
 * content lives in a container child. Set parents it back under the row, and scroll callbacks move
 * it between the row and the viewport. Ranks 1 to 3 get a medal sprite.
 */
namespace BrataRen.RaidNation {
    using UnityEngine;
    using UnityEngine.UI;

    public class UILeaderboardItem : MonoBehaviour {
        [SerializeField] private GameObject container;

        [SerializeField] private Image background;
        [SerializeField] private Image rankBackground;
        [SerializeField] private TMPro.TextMeshProUGUI rankText;
        [SerializeField] private TMPro.TextMeshProUGUI usernameText;
        [SerializeField] private TMPro.TextMeshProUGUI trophyText;

        [SerializeField] private Sprite[] rankSprites;
        [SerializeField] private Color[] backgroundColors;
        [SerializeField] private Sprite normalBackground;
        [SerializeField] private Sprite userBackground;

        private ScrollRect scrollRect;
        /// <summary>
        /// Half the viewport height minus half the row height, the largest offset in scroll-rect
        /// space the row's centre may have before counting as outside; an 800 viewport and a 100
        /// row give 350.
        /// </summary>
        private float disableMarginY;
        /// <summary>
        /// Fetched lazily on the first scroll callback.
        /// </summary>
        private RectTransform containerRect;

        public void Set(LeaderboardRecord item, ScrollRect scrollRect) {
            this.scrollRect = scrollRect;
            this.container.transform.SetParent(this.transform);
            this.container.transform.localPosition = Vector3.zero;
            this.container.transform.localScale = Vector3.one;

            if (item.isUser) {
                // Only the user's row listens to scrolling, so only that row ever detaches its
                // container.
                this.scrollRect.onValueChanged.AddListener(this.OnScrollRectMoved);
                this.background.sprite = userBackground;
                this.background.color = backgroundColors[0];
            } else {
                this.background.sprite = normalBackground;
                this.background.color = backgroundColors[1];
            }

            if (item.rank > 3) {
                this.rankBackground.gameObject.SetActive(false);
            } else {
                this.rankBackground.gameObject.SetActive(true);
                // Indexed as rank - 1, so ranks 1 to 3 need at least three sprites in rankSprites.
                this.rankBackground.sprite = rankSprites[item.rank - 1];
            }

            this.rankText.text = string.Format("{0}.", item.rank);
            this.usernameText.text = item.displayName;
            this.trophyText.text = item.trophy;
            this.disableMarginY = scrollRect.viewport.rect.height / 2 - this.GetComponent<RectTransform>().sizeDelta.y / 2;
        }

        private void OnScrollRectMoved(Vector2 pos) {
            if (this.containerRect == null) {
                this.containerRect = this.container.GetComponent<RectTransform>();
            }

            // Positive means the row is below the viewport and its container is pinned to the
            // bottom edge; negative pins it to the top edge.
            int outside = GetOutsideDirection();
            if (Mathf.Abs(outside) > 0) {
                this.container.transform.SetParent(this.scrollRect.viewport.transform);
                this.container.transform.localScale = Vector3.one;

                if (outside > 0) {
                    // The offset is half the viewport height minus half the container height from
                    // the centre, so the container's edge lines up with the viewport edge.
                    this.containerRect.anchoredPosition = new Vector2(0f, -this.scrollRect.viewport.rect.height / 2 + this.containerRect.sizeDelta.y / 2);
                } else {
                    this.containerRect.anchoredPosition = new Vector2(0f, this.scrollRect.viewport.rect.height / 2 - this.containerRect.sizeDelta.y / 2);
                }
            } else {
                // Once the row is back in view, the container returns under the row at its origin.
                this.container.transform.SetParent(this.transform);
                this.container.transform.localPosition = Vector3.zero;
                this.container.transform.localScale = Vector3.one;
            }
        }

        private int GetOutsideDirection() {
            // Compares the row's y in the scroll rect's local space with plus or minus
            // disableMarginY: with a margin of 350, y = -400 gives 1 and y = 400 gives -1.
            if (this.scrollRect.transform.InverseTransformPoint(this.transform.position).y < -this.disableMarginY) {
                return 1;
            } else if (this.scrollRect.transform.InverseTransformPoint(this.transform.position).y > this.disableMarginY) {
                return -1;
            }

            return 0;
        }
    }
}
