namespace BrataRen.MenuSystem {
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using BrataRen.Prototype;
    using BrataRen.RaidNation;
    using BrataRen.RaidNation.Services;
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// Upgrades the item selected in the unit popup's slots (EquipmentSelectUi) by feeding it spare
    /// items. Tapping a spare item toggles it as fodder (SelectItemToUpgradeUi), the auto button
    /// picks the fewest weakest items that reach the next level (AutoSelectedToUpgradeUi); the bar
    /// shows the xp the fodder brings, and the upgrade button sends an UpgradeItemsCmd.
    /// </summary>
    public class ItemUpgradePopup : Menu, ISelectItemUiListener, ISelectItemToUpgradeUiListener,
        IAutoSelectedToUpgradeUiListener, IUpgradeItemsCmdListener, IItemsListener {

        [SerializeField] private Button backButton;
        [SerializeField] private Button upgradeButton;
        [SerializeField] private Button autoSelectButton;

        [SerializeField] private Image itemImage;
        [SerializeField] private Image itemBackground;
        [SerializeField] private TMPro.TextMeshProUGUI nameText;
        [SerializeField] private TMPro.TextMeshProUGUI levelText;
        [SerializeField] private TMPro.TextMeshProUGUI descriptionText;
        [SerializeField] private TMPro.TextMeshProUGUI goldText;
        [SerializeField] private UIUpgradeProgressBar progressBar;
        [SerializeField] private ListController itemListController;

        private string itemKey;
        private readonly List<string> selectedItems = new List<string>();

        private void Start() {
            this.backButton.onClick.AddListener(this.OnBackButton);
            this.upgradeButton.onClick.AddListener(this.OnUpgradeButton);
            this.autoSelectButton.onClick.AddListener(this.OnAutoSelectButton);

            // The events are broadcast, so fresh entities carry the listeners.
            UiEntity uiListener = Contexts.sharedInstance.ui.CreateEntity();
            uiListener.AddSelectItemUiListener(this);
            uiListener.AddSelectItemToUpgradeUiListener(this);
            uiListener.AddAutoSelectedToUpgradeUiListener(this);
            Contexts.sharedInstance.game.CreateEntity().AddUpgradeItemsCmdListener(this);
            Contexts.sharedInstance.player.CreateEntity().AddItemsListener(this);
        }

        private void OnDestroy() {
            this.backButton.onClick.RemoveAllListeners();
            this.upgradeButton.onClick.RemoveAllListeners();
            this.autoSelectButton.onClick.RemoveAllListeners();
        }

        protected override void OnBeforeAppear() {
            base.OnBeforeAppear();

            // The popup is opened only while a filled slot is selected.
            this.itemKey = Contexts.sharedInstance.ui.equipmentSelectUi.itemKey;
            this.selectedItems.Clear();
            this.UpdateList();
        }

        protected override void OnAfterAppear() {
            base.OnAfterAppear();
            GameEvents.OnItemUpgradePopupOpened.Dispatch(null);
        }

        private void OnBackButton() {
            AppServices.Audio.PlayEffect("tap");
            this.menuManager.Close<ItemUpgradePopup>();
        }

        private void OnAutoSelectButton() {
            AppServices.Audio.PlayEffect("tap");
            string[] itemKeys = ItemHelper.GetItemsToUpgradeNextLevel(this.itemKey).ToArray();
            Contexts.sharedInstance.ui.CreateEntity().AddAutoSelectedToUpgradeUi(itemKeys);
        }

        private void OnUpgradeButton() {
            if (this.selectedItems.Count == 0) {
                return;
            }

            AppServices.Audio.PlayEffect("tap");
            Contexts.sharedInstance.game.CreateEntity().AddUpgradeItemsCmd(this.itemKey, new List<string>(this.selectedItems));
        }

        /// <summary>
        /// Rebuilds the spare item rows, then the item and the fodder state.
        /// </summary>
        private void UpdateList() {
            List<ItemHelper.ItemStruct> available = ItemHelper.GetSortedAvailableItemList(true);
            this.itemListController.CreateList(available.Count, (i, go) => go.GetComponent<ItemSelectItem>().Set(available[i].uid));
            this.UpdateItem();
        }

        private void UpdateItem() {
            ItemData item;
            if (!Contexts.sharedInstance.player.playerDataEntity.items.dict.TryGetValue(this.itemKey, out item)) {
                return;
            }

            ConfigEntity config = ConfigManager.GetConfigEntity(item.id);
            int rarity = config.itemConfig.rarity;
            this.nameText.text = config.info.name;
            this.levelText.text = string.Format("LEVEL {0}", item.level);
            this.itemImage.sprite = SpriteManager.GetSprite(config.info.image);
            this.itemBackground.color = GameUtils.GetRarityColor(rarity);

            StringBuilder sb = new StringBuilder();
            GameServices.Stat.GetItemDescription(sb, item.id, rarity, item.level);
            this.descriptionText.text = sb.ToString();

            bool isMaxLevel = item.level >= config.itemConfig.maxLevel;
            if (isMaxLevel) {
                this.progressBar.Set("MAX");
            } else {
                this.progressBar.Set(item.xp + this.GetSelectedXp(), ItemHelper.GetUpgradePoint(item.id, item.level));
            }

            int gold = ItemHelper.GetGoldValue(this.selectedItems);
            this.goldText.text = string.Format("{0} {1}", UIUtils.FormatNumber(gold), Constants.TMPSprites.GOLD);
            this.upgradeButton.interactable = !isMaxLevel && this.selectedItems.Count > 0 && GameServices.Wallet.CanAfford("gold", gold);
            this.autoSelectButton.interactable = !isMaxLevel;
        }

        /// <summary>
        /// The xp the fodder adds, each item by its own level.
        /// </summary>
        private float GetSelectedXp() {
            Dictionary<string, ItemData> items = Contexts.sharedInstance.player.playerDataEntity.items.dict;
            return this.selectedItems.Sum(key => ConfigManager.GetConfigEntity(items[key].id).itemConfig.xpAddition[items[key].level - 1]);
        }

        /// <summary>
        /// Tells the tutorial whether the chosen fodder is enough for a level.
        /// </summary>
        private void OnSelectionChanged() {
            this.UpdateItem();

            ItemData item = Contexts.sharedInstance.player.playerDataEntity.items.dict[this.itemKey];
            bool isUpgrade = item.level < ConfigManager.GetConfigEntity(item.id).itemConfig.maxLevel
                && item.xp + this.GetSelectedXp() >= ItemHelper.GetUpgradePoint(item.id, item.level);
            GameEvents.OnItemToUpgradeSelected.Dispatch(new Dictionary<string, object> { { "is_upgrade", isUpgrade } });
        }

        /// <summary>
        /// A spare item tapped while the popup is open toggles it as fodder. The tap is unique in the
        /// ui context, so it is consumed here; while the popup is closed it is left for the unit
        /// popup's item list.
        /// </summary>
        public void OnSelectItemUi(UiEntity entity, string itemKey) {
            if (!this.gameObject.activeSelf) {
                return;
            }

            entity.Destroy();
            if (itemKey != this.itemKey) {
                Contexts.sharedInstance.ui.CreateEntity().AddSelectItemToUpgradeUi(itemKey, !this.selectedItems.Contains(itemKey));
            }
        }

        public void OnSelectItemToUpgradeUi(UiEntity entity, string itemKey, bool isSelected) {
            entity.Destroy();
            if (!this.gameObject.activeSelf) {
                return;
            }

            this.selectedItems.Remove(itemKey);
            if (isSelected) {
                this.selectedItems.Add(itemKey);
            }
            this.OnSelectionChanged();
        }

        public void OnAutoSelectedToUpgradeUi(UiEntity entity, string[] itemKeys) {
            entity.Destroy();
            if (!this.gameObject.activeSelf) {
                return;
            }

            this.selectedItems.Clear();
            this.selectedItems.AddRange(itemKeys);
            this.OnSelectionChanged();
        }

        /// <summary>
        /// The fodder is spent by the command; the view follows the item change it makes.
        /// </summary>
        public void OnUpgradeItemsCmd(GameEntity entity, string itemKey, List<string> items) {
            if (itemKey == this.itemKey) {
                this.selectedItems.Clear();
            }
        }

        public void OnItems(PlayerEntity entity, Dictionary<string, ItemData> dict) {
            if (!this.gameObject.activeSelf) {
                return;
            }

            this.selectedItems.RemoveAll(key => !dict.ContainsKey(key) || dict[key].inUse);
            this.UpdateList();
        }
    }
}
