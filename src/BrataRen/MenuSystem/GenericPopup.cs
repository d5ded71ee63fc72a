/*
 * Copies the title, description, button label and callback from the unique genericPopup entry each
 * time it appears, so that entry must be set before the popup is presented. Because these are
 * copied on appearance, changing the entry while the popup is open changes neither the text nor
 * the callback.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace BrataRen.MenuSystem
{
    /// <summary>
    /// A message with one button, filled from UiContext.genericPopup (set by
    /// UIUtils.ShowGenericPopup). The button closes it and then runs the popup's onClose.
    /// </summary>
    public class GenericPopup : Menu
    {
        [SerializeField] private TextMeshProUGUI titleText;
        [SerializeField] private TextMeshProUGUI descriptionText;
        [SerializeField] private TextMeshProUGUI buttonText;
        [SerializeField] private Button okButton;

        private Action onClose;

        private void Awake()
        {
            // Added in Awake and removed in OnDestroy, so each instance has a single handler.
            okButton.onClick.AddListener(OnOkButton);
        }

        private void OnDestroy()
        {
            okButton.onClick.RemoveAllListeners();
        }

        protected override void OnBeforeAppear()
        {
            base.OnBeforeAppear();

            GenericPopupComponent popup = Contexts.sharedInstance.ui.genericPopup;
            titleText.text = popup.title;
            descriptionText.text = popup.description;
            buttonText.text = popup.buttonText;
            // Stored here because the button handler runs later, when the entry may already hold
            // another popup's data.
            onClose = popup.onClose;
        }

        private void OnOkButton()
        {
            // Closing first means the callback runs with this popup already closed, so it can show
            // the next one.
            menuManager.Close<GenericPopup>();
            // With no callback the button only closes the popup.
            if (onClose != null)
            {
                onClose();
            }
        }
    }
}
