using System;
using System.Collections.Generic;
using UnityEngine;

namespace BrataRen.MenuSystem
{
    /// <summary>
    /// Base for menu screens. Appear and disappear finish only once every TransitionController in
    /// its children reports completion.
    /// </summary>
    public abstract class Menu : MonoBehaviour
    {
        /// <summary>
        /// Popup transition type.
        /// The original menu will not be frozen when a popup is present.
        /// </summary>
        [SerializeField] private bool isPopup;

        public bool IsPopup { get { return isPopup; } }
        protected TransitionController[] transitionControllers { get; private set; }
        protected MenuManager menuManager { get; private set; }

        private Action OnAppearCompleted;
        private Action OnDisappearCompleted;
        private List<int> transitionControllerCheckList;

        internal void Initialize(MenuManager menuManager)
        {
            this.menuManager = menuManager;
            // Child controllers are gathered once; any added later take no part in transitions.
            transitionControllers = GetComponentsInChildren<TransitionController>();
        }

        internal void InitStartBeforeEnable()
        {
            this.InitBeforeEnable();
        }

        internal void OnWillAppear(Action OnAppearCompleted = null)
        {
            this.OnAppearCompleted = OnAppearCompleted;

            this.OnBeforeAppear();
            this.gameObject.SetActive(true);

            if (this.IsPopup)
            {
                // Being last among its siblings draws a popup on top of the other menus.
                this.transform.SetAsLastSibling();
            }

            // Each transition gets a new list, so callbacks from the previous transition only
            // remove keys from a list that is no longer in use.
            this.transitionControllerCheckList = new List<int>();
            foreach (var controller in transitionControllers)
            {
                // A controller is keyed by its hash code; two controllers with the same hash share
                // a key, and List.Remove then takes out one entry per call.
                var key = controller.GetHashCode();
                this.transitionControllerCheckList.Add(key);
                // The key is declared inside the loop, so each closure captures its own
                // controller's key.
                controller.Appear(() => { OnTransitionCompleted(key, true); });
            }
        }

        internal void OnWillDisappear(Action OnDisappearCompleted = null)
        {
            this.OnDisappearCompleted = OnDisappearCompleted;

            this.OnBeforeDisappear();

            this.transitionControllerCheckList = new List<int>();
            foreach (var controller in transitionControllers)
            {
                var key = controller.GetHashCode();
                this.transitionControllerCheckList.Add(key);
                controller.Disappear(() => { OnTransitionCompleted(key, false); });
            }
        }

        internal void OnDidAppear()
        {
            this.OnAfterAppear();
        }

        internal void OnDidDisappear()
        {
            this.gameObject.SetActive(false);
            this.OnAfterDisappear();
        }

        internal void OnWillBeOverlaid()
        {
            this.OnBeforeOverlay();
        }

        internal void OnIsOverlaid()
        {
            this.OnAfterOverlay();
        }

        internal void OnWillBeRevealed()
        {
            this.OnBeforeReveal();
        }

        internal void OnIsRevealed()
        {
            this.OnAfterReveal();
        }

        internal bool HandleBackButton()
        {
            return false;
        }

        /// <summary>
        /// Called one-time just before the Menu is active at the first time.
        /// </summary>
        protected virtual void InitBeforeEnable()
        {
        }

        /// <summary>
        /// Called just before the Menu will be presented.
        /// </summary>
        protected virtual void OnBeforeAppear()
        {
        }

        /// <summary>
        /// Called after the Menu is presented and activated.
        /// </summary>
        protected virtual void OnAfterAppear()
        {
        }

        /// <summary>
        /// Called just before the Menu will be discarded.
        /// </summary>
        protected virtual void OnBeforeDisappear()
        {
        }

        /// <summary>
        /// Called after the Menu is discarded and deactivated.
        /// </summary>
        protected virtual void OnAfterDisappear()
        {
        }

        /// <summary>
        /// Called just before the Menu will be overlaid.
        /// </summary>
        protected virtual void OnBeforeOverlay()
        {
        }

        /// <summary>
        /// Called after the Menu is overlaid.
        /// </summary>
        protected virtual void OnAfterOverlay()
        {
        }

        /// <summary>
        /// Called just before the Menu will be revealed.
        /// </summary>
        protected virtual void OnBeforeReveal()
        {
        }

        /// <summary>
        /// Called after the Menu is revealed.
        /// </summary>
        protected virtual void OnAfterReveal()
        {
        }

        private void OnTransitionCompleted(int hashCode, bool isAppear)
        {
            this.transitionControllerCheckList.Remove(hashCode);

            // With no controllers at all this never runs, so neither OnDidAppear nor the
            // completion callback is called.
            if (this.transitionControllerCheckList.Count == 0)
            {
                if (isAppear == true)
                {
                    this.OnDidAppear();

                    if (this.OnAppearCompleted != null)
                    {
                        this.OnAppearCompleted();
                    }
                }
                else
                {
                    // The menu is deactivated before OnAfterDisappear and the caller's callback
                    // run.
                    this.OnDidDisappear();

                    if (this.OnDisappearCompleted != null)
                    {
                        this.OnDisappearCompleted();
                    }
                }
            }
        }
    }
}
