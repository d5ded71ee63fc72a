/*
 * Popup menu that, before each appearance, sets its title from the running application version and
 * its notes from an assigned text asset. It closes itself through the menu manager when its button
 * is clicked.
 */
using BrataRen.MenuSystem;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace BrataRen.RaidNation
{
    /// <summary>
    /// The notes of this version, shown after an update.
    /// </summary>
    public class ChangeLogPopup : Menu
    {
        [SerializeField] private TextMeshProUGUI titleText;
        [SerializeField] private TextMeshProUGUI notesText;
        [SerializeField] private TextAsset changeLog;
        [SerializeField] private Button closeButton;

        private void Awake()
        {
            // The listener added here is removed again in OnDestroy.
            closeButton.onClick.AddListener(OnCloseButton);
        }

        private void OnDestroy()
        {
            closeButton.onClick.RemoveAllListeners();
        }

        protected override void OnBeforeAppear()
        {
            base.OnBeforeAppear();
            titleText.text = "What's new in " + Application.version;
            notesText.text = changeLog.text;
        }

        private void OnCloseButton()
        {
            menuManager.Close<ChangeLogPopup>();
        }
    }
}
