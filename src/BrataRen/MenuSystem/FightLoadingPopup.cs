using BrataRen.RaidNation.Services.Backend;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace BrataRen.MenuSystem
{
    /// <summary>
    /// Shown while the camera moves to the battlefield and an opponent is searched for; once the
    /// battle is loaded it shows the opponent's name, level, trophies and avatar.
    /// </summary>
    public class FightLoadingPopup : Menu, ILoadBattleListener
    {
        [SerializeField] private TextMeshProUGUI titleText;
        [SerializeField] private GameObject opponentContainer;
        [SerializeField] private TextMeshProUGUI opponentNameText;
        [SerializeField] private TextMeshProUGUI opponentLevelText;
        [SerializeField] private TextMeshProUGUI opponentTrophyText;
        [SerializeField] private Image opponentImage;

        protected override void InitBeforeEnable()
        {
            base.InitBeforeEnable();
            // LoadBattle raises its event for any entity, so a listener entity of its own is enough.
            Contexts.sharedInstance.game.CreateEntity().AddLoadBattleListener(this);
        }

        protected override void OnBeforeAppear()
        {
            base.OnBeforeAppear();
            titleText.text = "Searching for opponent...";
            opponentContainer.SetActive(false);
        }

        public void OnLoadBattle(GameEntity entity, MatchData data)
        {
            titleText.text = "Opponent found!";
            opponentContainer.SetActive(true);
            opponentNameText.text = data.opponentName;
            opponentLevelText.text = data.opponentLevel.ToString();
            opponentTrophyText.text = data.opponentTrophy.ToString();

            // The avatar is an index into the profile images; anything else shows the first one.
            string[] images = ConfigManager.GetConfigEntity("profile_images").profileImageDataConfig.images;
            int index;
            if (!int.TryParse(data.opponentAvatar, out index) || index < 0 || index >= images.Length)
            {
                index = 0;
            }
            opponentImage.sprite = SpriteManager.GetSprite(images[index]);
        }
    }
}
