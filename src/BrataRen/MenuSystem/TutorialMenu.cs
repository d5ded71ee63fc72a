/*
 * Pages through a serialized array of tutorial sprites, showing one image at a time with previous,
 * next and close buttons. Each time the menu appears it resets to the first page. Stepping past
 * the last page, or pressing close, asks the menu manager to close the menu.
 */
namespace BrataRen.MenuSystem {
    using UnityEngine;
    using UnityEngine.UI;

    public class TutorialMenu : Menu {
        [SerializeField] private UnityEngine.UI.Button previous;
        [SerializeField] private UnityEngine.UI.Button next;
        [SerializeField] private UnityEngine.UI.Button close;

        [SerializeField] private UnityEngine.UI.Image tutorialImage;
        [SerializeField] private Sprite[] tutorials;

        /// <summary>
        /// Index into tutorials of the page on screen; OnBeforeAppear resets it to zero.
        /// </summary>
        private int tutorialStep = 0;

        private void Start() {
            this.next.onClick.AddListener(this.OnClickNextButton);
            this.previous.onClick.AddListener(this.OnClickPreviousButton);
            this.close.onClick.AddListener(this.OnClickCloseButton);
        }

        private void OnDestroy() {
            this.next.onClick.RemoveAllListeners();
            this.close.onClick.RemoveAllListeners();
        }

        private void OnClickPreviousButton() {
            if (this.tutorialStep > 0) {
                this.tutorialStep--;
            }
            EnableTutorial(this.tutorialStep);
        }

        private void OnClickNextButton() {
            // The step is incremented before the check, so stepping from the last page closes the
            // menu instead of showing a page; with three sprites, step 2 becomes 3 and the menu
            // closes.
            this.tutorialStep++;
            if (this.tutorialStep < this.tutorials.Length) {
                EnableTutorial(this.tutorialStep);
            } else {
                menuManager.Close<TutorialMenu>();
            }
        }

        private void OnClickCloseButton() {
            menuManager.Close<TutorialMenu>();
        }

        protected override void OnBeforeAppear() {
            base.OnBeforeAppear();

            this.tutorialStep = 0;
            this.EnableTutorial(this.tutorialStep);
        }

        private void EnableTutorial(int step) {
            // With no sprites, or a step past the end, the buttons and image keep their current
            // state.
            if (tutorials.Length == 0) return;
            if (step >= tutorials.Length) return;

            // Previous is hidden on the first page and next on the last; with a single sprite both
            // are hidden, leaving only close.
            previous.gameObject.SetActive(step != 0);
            next.gameObject.SetActive(step != tutorials.Length - 1);
            this.tutorialImage.sprite = this.tutorials[step];
        }
    }
}
