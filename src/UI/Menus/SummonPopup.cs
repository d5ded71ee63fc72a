using System.Collections.Generic;
using BrataRen.MenuSystem;
using BrataRen.Prototype;
using BrataRen.RaidNation.Services;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Menus
{
    /// <summary>
    /// Summoner popup: the price of the next hero in hero currency and the summon button, which
    /// queues a SummonCmd, plus the academy, listing per academy level the heroes it can bring; a
    /// hero picked there is shown with its name and description.
    /// </summary>
    public class SummonPopup : Menu, ICurrencyListener, IPlayerUnitsListener, IAcademyHeroSelectListener
    {
        [SerializeField] private Button backButton;
        [SerializeField] private Button summonButton;
        [SerializeField] private TMPro.TextMeshProUGUI costText;
        [SerializeField] private ListController academyListController;

        [SerializeField] private Image heroImage;
        [SerializeField] private TMPro.TextMeshProUGUI heroNameText;
        [SerializeField] private TMPro.TextMeshProUGUI heroDescriptionText;

        private void Start()
        {
            backButton.onClick.AddListener(OnBackButton);
            summonButton.onClick.AddListener(OnSummonButton);

            // All three events are broadcast, so fresh entities carry the listeners.
            PlayerEntity playerEntity = Contexts.sharedInstance.player.CreateEntity();
            playerEntity.AddCurrencyListener(this);
            playerEntity.AddPlayerUnitsListener(this);
            Contexts.sharedInstance.game.CreateEntity().AddAcademyHeroSelectListener(this);
        }

        private void OnDestroy()
        {
            backButton.onClick.RemoveAllListeners();
            summonButton.onClick.RemoveAllListeners();
        }

        protected override void OnBeforeAppear()
        {
            base.OnBeforeAppear();
            UpdateCost();

            // One row per academy level; each row lists that level's heroes.
            int levels = ConfigManager.GetConfigEntity(Constants.ConfigKey.ACADEMY_LEVEL_DATA).academyLevelDataConfig.unitTypes.Length;
            academyListController.CreateList(levels, (i, go) => go.GetComponent<AcademyLevelListItem>().Set(i));
            heroImage.gameObject.SetActive(false);
            heroNameText.text = string.Empty;
            heroDescriptionText.text = string.Empty;
        }

        protected override void OnAfterAppear()
        {
            base.OnAfterAppear();
            GameEvents.OnSummonerPopupOpened.Dispatch(null);
        }

        private void OnBackButton()
        {
            AppServices.Audio.PlayEffect("tap");
            menuManager.Close<SummonPopup>();
            GameEvents.OnSummonerPopupClosed.Dispatch(null);
        }

        /// <summary>
        /// The summon system spends the cost and adds the hero; the popup only asks for it.
        /// </summary>
        private void OnSummonButton()
        {
            if (!GameServices.Wallet.CanAfford("hero_currency", GameUtils.GetSummonCost()))
            {
                return;
            }

            AppServices.Audio.PlayEffect("tap");
            Contexts.sharedInstance.player.CreateEntity().isSummonCmd = true;
        }

        /// <summary>
        /// The price depends on the number of heroes owned, so it is read again on every change.
        /// </summary>
        private void UpdateCost()
        {
            double cost = GameUtils.GetSummonCost();
            double amount = GameServices.Wallet.GetCurrency("hero_currency");
            costText.text = amount + "/" + cost;
            summonButton.interactable = amount >= cost;
        }

        public void OnCurrency(PlayerEntity entity, Dictionary<string, double> dict)
        {
            UpdateCost();
        }

        public void OnPlayerUnits(PlayerEntity entity, Dictionary<string, HeroData> units)
        {
            UpdateCost();
        }

        /// <summary>
        /// Shows the picked hero. The selection is unique in the game context, so it is consumed here
        /// to leave room for the next pick.
        /// </summary>
        public void OnAcademyHeroSelect(GameEntity entity, string type)
        {
            ConfigEntity config = ConfigManager.GetConfigEntity(type);
            heroImage.gameObject.SetActive(true);
            heroImage.sprite = SpriteManager.GetSprite(config.info.image);
            heroNameText.text = config.info.name;
            heroDescriptionText.text = config.info.description;
            entity.Destroy();
        }
    }
}
