using BrataRen.MenuSystem;
using BrataRen.RaidNation.Services;
using UnityEngine;
using UnityEngine.UI;

namespace BrataRen.RaidNation
{
    /// <summary>
    /// Asks a new player for a display name, prefilled with one made by MarkovNameGenerator.
    /// Confirming stores it as the account's display name on the server; on failure the popup
    /// stays open.
    /// </summary>
    public class DisplayNamePopup : Menu
    {
        [SerializeField] private InputField nameField;
        [SerializeField] private Button confirmButton;

        private void Awake()
        {
            confirmButton.onClick.AddListener(OnConfirmButton);
        }

        private void OnDestroy()
        {
            confirmButton.onClick.RemoveAllListeners();
        }

        protected override void OnBeforeAppear()
        {
            base.OnBeforeAppear();
            nameField.text = MarkovNameGenerator.NextName;
        }

        private async void OnConfirmButton()
        {
            string displayName = nameField.text.Trim();
            if (displayName.Length == 0)
            {
                return;
            }

            // Not clickable again until the server has answered.
            confirmButton.interactable = false;
            bool updated = await GameServices.Backend.UpdateDisplayName(displayName);
            confirmButton.interactable = true;
            if (!updated)
            {
                return;
            }

            PlayerContext player = Contexts.sharedInstance.player;
            if (player.hasPlayerInfo)
            {
                player.playerInfoEntity.ReplacePlayerInfo(displayName, player.playerInfo.avatarUrl);
            }
            menuManager.Close<DisplayNamePopup>();
            GameEvents.OnUsernameEntered.Dispatch();
        }
    }
}
