/*
 * Each button plays the tap sound and acts through AppServices. The two mute buttons read the
 * saved flag, write its opposite and redraw the marks. The marks always mirror the audio service
 * rather than any state kept here. They are also redrawn on every appearance, so a change made
 * elsewhere shows when the popup opens.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BrataRen.MenuSystem
{
    /// <summary>
    /// Music and effects switches, kept by the audio service, and the privacy settings of the GDPR
    /// service, where the player can have their data deleted; it also opens the tutorial pages.
    /// </summary>
    public class SettingsPopup : Menu
    {
        [SerializeField] private Button musicButton;
        [SerializeField] private Button effectsButton;
        [SerializeField] private Button privacyButton;
        [SerializeField] private Button tutorialButton;
        [SerializeField] private Button closeButton;

        // Shown while the sound is muted.
        [SerializeField] private GameObject musicMutedMark;
        [SerializeField] private GameObject effectsMutedMark;

        private void Awake()
        {
            // All five handlers are added in Awake and removed in OnDestroy, so each button has
            // exactly one handler.
            musicButton.onClick.AddListener(OnMusicButton);
            effectsButton.onClick.AddListener(OnEffectsButton);
            privacyButton.onClick.AddListener(OnPrivacyButton);
            tutorialButton.onClick.AddListener(OnTutorialButton);
            closeButton.onClick.AddListener(OnCloseButton);
        }

        private void OnDestroy()
        {
            musicButton.onClick.RemoveAllListeners();
            effectsButton.onClick.RemoveAllListeners();
            privacyButton.onClick.RemoveAllListeners();
            tutorialButton.onClick.RemoveAllListeners();
            closeButton.onClick.RemoveAllListeners();
        }

        protected override void OnBeforeAppear()
        {
            base.OnBeforeAppear();
            UpdateMarks();
        }

        private void OnMusicButton()
        {
            // The tap plays before the music mute changes; it uses the effects source, so the
            // music flag does not affect it.
            AppServices.Audio.PlayEffect("tap", 1, 1f);
            AppServices.Audio.MuteMusic(!AppServices.Audio.IsMusicMuted());
            UpdateMarks();
        }

        private void OnEffectsButton()
        {
            // The effects flag flips before the tap plays. Muting therefore makes the tap silent,
            // and unmuting makes it heard.
            AppServices.Audio.MuteEffects(!AppServices.Audio.IsEffectsMuted());
            AppServices.Audio.PlayEffect("tap", 1, 1f);
            UpdateMarks();
        }

        private void OnPrivacyButton()
        {
            AppServices.Audio.PlayEffect("tap", 1, 1f);
            // What the privacy settings show and do is up to the GDPR service; this popup stays as
            // it is.
            AppServices.GDPR.ShowPrivacyPolicySettings();
        }

        private void OnTutorialButton()
        {
            AppServices.Audio.PlayEffect("tap", 1, 1f);
            // The tutorial is presented without closing this popup.
            menuManager.Present<TutorialMenu>();
        }

        private void OnCloseButton()
        {
            AppServices.Audio.PlayEffect("tap", 1, 1f);
            // Only this popup closes; the mute flags were already saved when they were toggled.
            menuManager.Close<SettingsPopup>();
        }

        /// <summary>
        /// Both marks follow the service flags: muted music shows musicMutedMark, and muted effects
        /// show effectsMutedMark.
        /// </summary>
        private void UpdateMarks()
        {
            musicMutedMark.SetActive(AppServices.Audio.IsMusicMuted());
            effectsMutedMark.SetActive(AppServices.Audio.IsEffectsMuted());
        }
    }
}
