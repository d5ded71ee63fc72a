using DefaultNamespace;
using UnityEngine;
using UnityEngine.UI;

namespace BrataRen.MenuSystem
{
    /// <summary>
    /// One ImageSelectItem per profile image; choosing one makes it the player's avatar.
    /// </summary>
    public class ProfileImagePopup : Menu
    {
        [SerializeField] private ListController imageListController;
        [SerializeField] private Button closeButton;

        private void Awake()
        {
            closeButton.onClick.AddListener(OnCloseButton);
        }

        private void OnDestroy()
        {
            closeButton.onClick.RemoveAllListeners();
        }

        protected override void OnBeforeAppear()
        {
            base.OnBeforeAppear();

            string[] images = ConfigManager.GetConfigEntity("profile_images").profileImageDataConfig.images;
            imageListController.CreateList(images.Length, (i, o) =>
            {
                // Named after its image, so each entry can be told apart in the hierarchy.
                o.name = images[i];
                o.GetComponent<ImageSelectItem>().Set(images[i], i);
            });
        }

        private void OnCloseButton()
        {
            AppServices.Audio.PlayEffect("tap", 1, 1f);
            menuManager.Close<ProfileImagePopup>();
        }
    }
}
