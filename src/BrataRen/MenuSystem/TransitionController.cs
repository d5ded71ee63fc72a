using System;
using UnityEngine;

namespace BrataRen.MenuSystem
{
    /// <summary>
    /// Animates its object when its menu appears or disappears and reports completion once the
    /// transition's duration has passed: Scale grows from zero (shrinks to zero), Slide comes in
    /// from (goes out to) the slide target, off screen or by the slide offset; Fade only takes the
    /// time. After a disappearance the object is back at its resting position and scale.
    /// </summary>
    public class TransitionController : MonoBehaviour
    {
        [SerializeField] private TransitionType transitionType = TransitionType.Fade;
        [SerializeField] private float duration = 0.25f;
        [SerializeField] private SlideType slideType = SlideType.Out;
        [SerializeField] private SlideTarget slideTarget = SlideTarget.Down;
        [SerializeField] private Vector3 slideOffset;

        /// <summary>
        /// Set by the MenuManager for an unanimated presentation: transitions complete at once.
        /// </summary>
        internal bool instant;

        private Vector3 restPosition;
        private Vector3 restScale;
        private int transition;

        private void Awake()
        {
            restPosition = transform.localPosition;
            restScale = transform.localScale;
        }

        public void Appear(Action onComplete)
        {
            Run(true, onComplete);
        }

        public void Disappear(Action onComplete)
        {
            Run(false, onComplete);
        }

        private void Run(bool appear, Action onComplete)
        {
            // A new transition replaces the running one, whose completion is then never reported.
            int current = ++transition;
            LeanTween.cancel(gameObject);
            if (instant || duration <= 0f)
            {
                Rest();
                if (onComplete != null) onComplete();
                return;
            }

            Vector3 outPosition = restPosition + (slideType == SlideType.Out ? OffScreen() : slideOffset);
            if ((transitionType & TransitionType.Scale) != 0)
            {
                transform.localScale = appear ? Vector3.zero : restScale;
                LeanTween.scale(gameObject, appear ? restScale : Vector3.zero, duration);
            }
            if ((transitionType & TransitionType.Slide) != 0)
            {
                transform.localPosition = appear ? outPosition : restPosition;
                LeanTween.moveLocal(gameObject, appear ? restPosition : outPosition, duration);
            }
            LeanTween.delayedCall(duration, () =>
            {
                if (current != transition) return;
                Rest();
                if (onComplete != null) onComplete();
            });
        }

        private void Rest()
        {
            transform.localPosition = restPosition;
            transform.localScale = restScale;
        }

        private Vector3 OffScreen()
        {
            switch (slideTarget)
            {
                case SlideTarget.Left: return new Vector3(-Screen.width, 0f, 0f);
                case SlideTarget.Right: return new Vector3(Screen.width, 0f, 0f);
                case SlideTarget.Up: return new Vector3(0f, Screen.height, 0f);
                default: return new Vector3(0f, -Screen.height, 0f);
            }
        }
    }
}
