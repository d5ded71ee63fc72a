/*
 * Shows one choosable profile picture and marks it as chosen while its number, as a string, equals
 * the player's avatar value. Set stores the number and sprite, a click writes the number into the
 * player info and then sends it to the backend, and each player info report re-checks the marker.
 */
using BrataRen.RaidNation.Services;
using UnityEngine;
using UnityEngine.UI;

namespace DefaultNamespace
{
    public class ImageSelectItem : MonoBehaviour, IPlayerInfoListener
    {
        [SerializeField] private Image profileImage;
        [SerializeField] private Image selectedImage;
        [SerializeField] private Button selectButton;

        private int imageValue;

        private void Awake()
        {
            selectButton.onClick.AddListener(OnSelectButtonClicked);
            Contexts.sharedInstance.player.playerInfoEntity.AddPlayerInfoListener(this);
        }

        private void OnDestroy()
        {
            selectButton.onClick.RemoveAllListeners();
            Contexts.sharedInstance.player.playerInfoEntity.RemovePlayerInfoListener(this);
        }

        private async void OnSelectButtonClicked()
        {
            var playerInfo = Contexts.sharedInstance.player.playerInfoEntity;
            // The local entity is changed before the backend call is awaited; the display name is
            // passed back unchanged.
            playerInfo.ReplacePlayerInfo(playerInfo.playerInfo.displayName, imageValue.ToString());

            await GameServices.Backend.UpdateProfileImage(imageValue.ToString());
        }

        public virtual void Set(string image, int value)
        {
            selectedImage.gameObject.SetActive(
                value.ToString() == Contexts.sharedInstance.player.playerInfoEntity.playerInfo.avatarUrl);
            
            imageValue = value;
            profileImage.sprite = SpriteManager.GetSprite(image);
        }

        public void OnPlayerInfo(PlayerEntity entity, string displayName, string avatarUrl)
        {
            // Example: with imageValue 3 the marker shows only while avatarUrl is the string "3".
            selectedImage.gameObject.SetActive(imageValue.ToString() == avatarUrl);
        }
    }
}
