/*
 * Drives a unit details popup: it shows a unit's image, name, level, stats, upgrade cost and
 * equipment slots, and turns button presses into command entities in the game and player contexts.
 * On appearing it reads the unit id from the unit-info-select entity, renders it through
 * UpdateUnit and then destroys that entity. Listener entities created before enable route player
 * unit changes, new unit selections and equipment-selection UI changes back into UpdateUnit and
 * the badge and button helpers. The stat grouping choice is stored in the DB under stats_group and
 * decides whether stats are multiplied by the unit config's count.
 */
namespace BrataRen.MenuSystem {
    using BrataRen.Framework.Core.EventSystem;
    using BrataRen.Prototype;
    using BrataRen.RaidNation;
    using BrataRen.RaidNation.Services;
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine;
    using UnityEngine.UI;

    public class UnitInfoPopup : Menu, IUnitInfoSelectListener, IPlayerUnitsListener, 
        IEquipmentSelectUiRemovedListener, IEquipmentSelectUiListener {

        public Button BackButton;
        public Button CloseTabButton;
        public Button TabButton;
        public Button UnEquipAllButton;
        public Button AutoEquipButton;
        public Button UpgradeEquipButton;
        public Button CancelButton;
        public Button ChangeGroup;

        public Image unitImage;
        public Image tabUnlockImage;

        public GameObject equipmentContainer;
        public GameObject slotBadge;
        public GameObject autoEquipBadge;
        public GameObject upgradeButtonNotificationIcon;

        public TMPro.TextMeshProUGUI typeText;
        public TMPro.TextMeshProUGUI levelText;
        public TMPro.TextMeshProUGUI unequipText;

        /// <summary>
        /// Held only during OnBeforeAppear; the entity is destroyed and the field cleared once the
        /// unit id has been read from it.
        /// </summary>
        private GameEntity unitInfoSelectEntity;
        /// <summary>
        /// Listener entities owned by this popup, created in InitBeforeEnable and destroyed in
        /// OnDestroy.
        /// </summary>
        private GameEntity selectListener;
        private PlayerEntity unitListener;
        private UiEntity uiListener;

        [SerializeField] private HoldButton upgradeButton;
        [SerializeField] private TMPro.TextMeshProUGUI upgradeText;
        [SerializeField] private ListController statListController;
        [SerializeField] private ListController equipmentListController;
        [SerializeField] private UIUpgradeProgressBar progressBar;
        [SerializeField] private Text description;
        [SerializeField] private Image levelImage;
        [SerializeField] private Sprite UpgradeableLevelSprite;
        [SerializeField] private Sprite NotUpgradeableLevelSprite;
        [SerializeField] private TMPro.TextMeshProUGUI groupTypeText;

        /// <summary>
        /// Key into the player's unit dictionary for the unit on screen; every button command is
        /// issued for this id.
        /// </summary>
        private string unitUid;
        /// <summary>
        /// True when the unit's level reaches the first entry of its equipmentUnlockLevel config;
        /// gates opening the equipment tab.
        /// </summary>
        private bool equipmentUnlock;
        private PlayerContext _playerContext;
        private bool confirmationState = false;
        private GroupType groupType;
        private bool hasEquipmentSelectUi;
        private GameContext _gameContext;

        /// <summary>
        /// Listeners are registered here rather than in Start, so events raised while the popup is
        /// first appearing already reach it.
        /// </summary>
        protected override void InitBeforeEnable() {
            base.InitBeforeEnable();

            selectListener = Contexts.sharedInstance.game.CreateEntity();
            selectListener.AddUnitInfoSelectListener(this);

            unitListener = Contexts.sharedInstance.player.CreateEntity();
            unitListener.AddPlayerUnitsListener(this);

            uiListener = Contexts.sharedInstance.ui.CreateEntity();
            uiListener.AddEquipmentSelectUiRemovedListener(this);
            uiListener.AddEquipmentSelectUiListener(this);

            EventDispatcher.AddEventListener("step_changed", this.OnTutorialStepChanged);
        }

		private void OnTutorialStepChanged(string type, Dictionary<string, object> eventPayload)
		{
            // Only the items_8 tutorial step hides the equipment tab; Equals compares the boxed
            // payload value, so step_id has to be that exact string.
            object step_id = eventPayload["step_id"];
            if(step_id != null && step_id.Equals("items_8"))
            {
                this.equipmentContainer.SetActive(false);
            }
        }

        private void Start() {
            this.BackButton.onClick.AddListener(this.OnClickBackButton);

            this.CloseTabButton.onClick.AddListener(this.OnClickCloseTabButton);
            this.TabButton.onClick.AddListener(this.OnClickTabButton);

            this.upgradeButton.onTrigger.AddListener(this.OnUpgradeButton);

            this.UnEquipAllButton.onClick.AddListener(this.OnUnEquipAllButton);

            this.AutoEquipButton.onClick.AddListener(this.OnAutoEquipButton);

            this.UpgradeEquipButton.onClick.AddListener(this.OnUpgradeEquipButton);

            this.CancelButton.onClick.AddListener(this.OnCancelButton);

            this.ChangeGroup.onClick.AddListener(this.OnChangeGroupButton);
        }

        private void OnChangeGroupButton() {
            // Cycles GroupType by integer value modulo the number of enum members; with two
            // members, 0 goes to 1 and 1 back to 0. This relies on the values running from zero
            // without gaps.
            this.groupType = (GroupType)(((int)this.groupType + 1) % System.Enum.GetValues(typeof(GroupType)).Length);
            // Persisting the choice makes it the starting grouping the next time the popup
            // appears.
            AppServices.DB.SetInt("stats_group", (int)this.groupType);
            this.groupTypeText.text = string.Format("By {0}", this.groupType.ToString());
            // Re-rendering lets the stat list pick up the new size multiplier.
            this.UpdateUnit(this.unitUid);
        }

        private void OnCancelButton() {
            if (Contexts.sharedInstance.ui.hasEquipmentSelectUi) {
                Contexts.sharedInstance.ui.equipmentSelectUiEntity.Destroy();
            }
        }

        private void OnUpgradeEquipButton() {
            AppServices.Audio.PlayEffect("tap");
            this.menuManager.Present<ItemUpgradePopup>(false);
        }


        private void OnAutoEquipButton() {
            // Everything is unequipped before auto-equip is queued, as two separate command
            // entities created in that order, so auto-equip starts from empty slots.
            this._gameContext.CreateEntity().AddUnEquipAllCmd(this.unitUid);
            this._gameContext.CreateEntity().AddAutoEquipCmd(this.unitUid);
            
            AppServices.Audio.PlayEffect("tap");
        }

        private void OnUnEquipAllButton() {
            // With an item selected, the button removes only that item and clears the selection;
            // otherwise it empties every slot. The label switches between UNEQUIP and UNEQUIP ALL
            // to match.
            if(Contexts.sharedInstance.ui.hasEquipmentSelectUi) {
                var itemId = Contexts.sharedInstance.ui.equipmentSelectUi.itemKey;
                this._gameContext.CreateEntity().AddUnEquipItemCmd(this.unitUid, itemId);
                Contexts.sharedInstance.ui.equipmentSelectUiEntity.Destroy();
            }
            else {
                this._gameContext.CreateEntity().AddUnEquipAllCmd(this.unitUid);
            }

            AppServices.Audio.PlayEffect("tap");
        }

        private void OnClickTabButton() {
            // A locked tab stays closed and instead shows a red floating hint naming the unit's
            // unlock level.
            if(this.equipmentUnlock) {
                this.equipmentContainer.SetActive(true);

                GameEvents.OnItemPopupOpened.Dispatch(null);
            }
            else {
                HeroData unitData = this._playerContext.playerDataEntity.playerUnits.units[this.unitUid];
                ConfigEntity config = ConfigManager.GetConfigEntity(unitData.id);
                GameUtils.CreateFloatingText(Constants.Game.CAMP_AREA_ORIGIN, Color.red, "Unlocks in unit level " + config.upgradeConfig.equipmentUnlockLevel[0] + "!");
            }
            
            AppServices.Audio.PlayEffect("tap");
        }

        private void OnClickCloseTabButton() {
            this.equipmentContainer.SetActive(false);
            AppServices.Audio.PlayEffect("tap");
        }

        private void OnDestroy() {
            this.BackButton.onClick.RemoveAllListeners();
            this.upgradeButton.onClick.RemoveAllListeners();

            this.CloseTabButton.onClick.RemoveAllListeners();
            this.TabButton.onClick.RemoveAllListeners();
            this.upgradeButton.onClick.RemoveAllListeners();
            this.CancelButton.onClick.RemoveAllListeners();
            this.UnEquipAllButton.onClick.RemoveAllListeners();
            this.AutoEquipButton.onClick.RemoveAllListeners();
            this.UpgradeEquipButton.onClick.RemoveAllListeners();
            selectListener.Destroy();
            unitListener.Destroy();
            uiListener.Destroy();
            EventDispatcher.RemoveEventListener("step_changed", this.OnTutorialStepChanged);
        }

        private void OnUpgradeButton() {
            AppServices.Audio.PlayEffect("tap");
            Contexts.sharedInstance.player.CreateEntity().AddUpgradeUnitCmd(this.unitUid, this.levelText.gameObject.transform.position);
            
            // A new unit-info-select entity, carrying whether the equipment tab is open, is
            // handled by OnUnitInfoSelect, which re-renders the unit and destroys the entity.
            this._gameContext.CreateEntity().AddUnitInfoSelect(this.unitUid, this.equipmentContainer.activeSelf);
        }

        private void OnClickBackButton() {
            AppServices.Audio.PlayEffect("tap");
            menuManager.Close<UnitInfoPopup>();
            GameEvents.OnBarracksOpened.Dispatch(null);
            GameEvents.OnUnitInfoPopupClosed.Dispatch(null);
        }

        /// <summary>
        /// Needs a unit-info-select entity in the game context; its unit id is stored in unitUid
        /// before anything is rendered.
        /// </summary>
        protected override void OnBeforeAppear() {
            base.OnBeforeAppear();

            this._playerContext = Contexts.sharedInstance.player;
            this._gameContext = Contexts.sharedInstance.game;
            // Falls back to grouping 0 when nothing has been stored yet.
            this.groupType = (GroupType) AppServices.DB.GetInt("stats_group", 0);
            this.groupTypeText.text = string.Format("By {0}", this.groupType.ToString());
            this.unitInfoSelectEntity = Contexts.sharedInstance.game.unitInfoSelectEntity;
            this.unitUid = this.unitInfoSelectEntity.unitInfoSelect.unitUid;
            this.UpdateUnit(this.unitUid);
            
            this.UpgradeEquipButton.gameObject.SetActive(false);
            this.CancelButton.gameObject.SetActive(false);
            this.unequipText.text = "UNEQUIP ALL";
            this.UnEquipAllButton.gameObject.SetActive(GameServices.TutorialManager.CanUnequipItem());

                // An unlocked tab opens if the selection asked for it or if it was already open; a
                // locked unit always has it closed and its slot badge hidden.
                if (this.equipmentUnlock) {
                    this.equipmentContainer.SetActive(this.unitInfoSelectEntity.unitInfoSelect.equipmentTabEnable || this.equipmentContainer.activeSelf);
                    UpdateSlotBadge();

                } else {
                    this.slotBadge.gameObject.SetActive(false);
                    equipmentContainer.SetActive(false);
                }

            // Until the item_upgrades_1 tutorial group is completed the tab stays closed,
            // overriding the choice made above.
            if (!AppServices.TutorialService.IsGroupCompleted("item_upgrades_1")) {
                this.equipmentContainer.SetActive(false);
            }

            // The selection entity is consumed here, so opening the popup again needs a new one.
            this.unitInfoSelectEntity.Destroy();
            this.unitInfoSelectEntity = null;
        }

        private void UpdateEquipmentUnlock(string unitUid) {
            Dictionary<string, HeroData> units = this._playerContext.playerDataEntity.playerUnits.units;
            // Only the first entry of equipmentUnlockLevel is compared: with an entry of 5, a
            // level 4 unit is locked and a level 5 unit unlocked.
            this.equipmentUnlock = units[unitUid].level >= ConfigManager.GetConfigEntity(units[unitUid].id).upgradeConfig.equipmentUnlockLevel[0];
            this.tabUnlockImage.gameObject.SetActive(!this.equipmentUnlock);
        }

        protected override void OnAfterDisappear() {
            base.OnAfterDisappear();

            // Removes the unit-item selection that UpdateUnit creates, so it does not outlive the
            // popup.
            if (this._gameContext.hasUnitItemSelect) {
                this._gameContext.unitItemSelectEntity.Destroy();
            }
        }

        /// <summary>
        /// Renders one unit from player data and config, and points the game context's unit-item
        /// selection at it. Called on appear, on a group change, for each new unit-info selection
        /// and whenever player units change.
        /// </summary>
        private void UpdateUnit(string unitUid) {
            HeroData unitData = Contexts.sharedInstance.player.playerDataEntity.playerUnits.units[unitUid];
            WalletService wallet = GameServices.Wallet;
            // One entry for every slot of every type; slots with no equipped item stay null.
            string[] equipment = new string[ItemHelper.GetTotalSlotCount()];

            ConfigEntity config = ConfigManager.GetConfigEntity(unitData.id);
            this.UpdateEquipmentUnlock(unitUid);

            this.unitImage.sprite = SpriteManager.GetSprite(config.info.image);

            this.typeText.text = config.info.name;
            this.description.text = config.info.description;

            this.levelText.text = unitData.level.ToString();
            // In Group mode the displayed stats are multiplied by the unit config's count;
            // otherwise they are shown for a single unit.
            int size = groupType == GroupType.Group ? config.unitConfig.count : 1;
            // Remove outline from unit image
            this.unitImage.material = null;
            
            // Costs are for reaching level + 1; the upgrade is enabled only when both currencies
            // are affordable.
            double total = GameServices.Stat.GetUpgradeMeatCost(unitData.id, unitData.level + 1);
            double elixirTotal = GameServices.Stat.GetUpgradeElixirCost(unitData.id, unitData.level + 1);
            bool canAfford = wallet.CanAfford("meat", total) && wallet.CanAfford("elixir", elixirTotal);
            // Stat gains are shown only when the unit is below max level and the upgrade is
            // affordable; otherwise the gain column is zero.
            bool showNext = unitData.level < GameServices.Stat.GetMaxLevel(unitData.id) && (canAfford);

            StatService statService = GameServices.Stat;
            Dictionary<string, ItemData> itemsDictionary = unitData.equipment;
            // Walks StatAttribute by integer value from zero up to the member count, skipping DEF.
            int keysCount = System.Enum.GetValues(typeof(StatAttribute)).Length;
            this.statListController.ClearList();
            for (int i = 0; i < keysCount; i++) {
                StatAttribute stat = (StatAttribute) i;
                if(stat == StatAttribute.DEF) continue;

                double currentLevelStat = statService.GetUnitFinalStat(unitData.id, unitData.level, itemsDictionary, stat);
                // This is the gain from one more level, not the stat at that level: 120 now and
                // 130 next shows +10, then both are multiplied by size.
                double nextLevelStat = statService.GetUnitFinalStat(unitData.id, unitData.level + 1, itemsDictionary, stat) - currentLevelStat;
                string title = statService.GetStatAttributeName(stat);
                // Stats that are zero now and gain nothing from the next level are left out of the
                // list.
                if (currentLevelStat > 0 || nextLevelStat > 0) {
                    this.statListController.AddElement((go) => go.GetComponent<UIStatItem>().Set(title, currentLevelStat * size, showNext ? nextLevelStat * size : 0));
                }
            }

            // Any elixir cost shows both currencies side by side; otherwise a meat cost shows
            // alone, and the text is hidden when both costs are zero.
            if (elixirTotal > 0) {
                this.upgradeText.text = string.Format("{0}    {1}", FormatRequirement("meat", total), FormatRequirement("elixir", elixirTotal));
                this.upgradeText.gameObject.SetActive(true);
            } else if (total > 0) {
                this.upgradeText.text = FormatRequirement("meat", total);
                this.upgradeText.gameObject.SetActive(true);
            } else {
                this.upgradeText.gameObject.SetActive(false);
            }

            // At max level the upgrade button is hidden. Below it, the button stays visible but is
            // disabled, with the not-upgradeable level sprite, when either currency falls short.
            if (unitData.level >= GameServices.Stat.GetMaxLevel(unitData.id)) {
                
                this.upgradeButton.gameObject.SetActive(false);
                this.levelImage.sprite = NotUpgradeableLevelSprite;
            } else {
                this.upgradeButton.gameObject.SetActive(true);
                this.upgradeButton.interactable = canAfford;
                this.levelImage.sprite =  canAfford ? UpgradeableLevelSprite : NotUpgradeableLevelSprite;
            }

            int index = 0;

			// Equipped item keys fill slots in the dictionary's enumeration order, not by any slot
			// index stored on the item.
			foreach (var keyValuePair in itemsDictionary)
			{
                equipment[index] = keyValuePair.Key;
                index++;
			}

            // Creates the unit-item selection when absent and otherwise replaces its unit id, so
            // the selection always refers to the unit on screen.
            if (!this._gameContext.hasUnitItemSelect) {
                this._gameContext.CreateEntity().AddUnitItemSelect(unitUid);
            }
            else {
                this._gameContext.unitItemSelectEntity.ReplaceUnitItemSelect(unitUid);
            }

            int unlockSlotCount = ItemHelper.GetUnlockSlotCount(unitData.id, unitData.level);
            this.UpdateSlotBadge();
            this.UpdateAutoEquipButtonState();

            this.equipmentListController.ClearList();
            this.equipmentListController.CreateList(ItemHelper.GetTotalSlotCount(), (i, o) => {
                // Slot i is locked when i + 1 exceeds the unlocked count: with 2 unlocked slots,
                // indexes 0 and 1 are open and 2 onward locked. Empty slots receive a null item
                // key.
                o.GetComponent<EquipmentSelectItem>().Set(unitData.id, equipment.Length <= i ? null : equipment[i], i, (i + 1 > unlockSlotCount), i);
            });
        }

        /// <summary>
        /// Builds TMP rich text showing held over required plus the currency icon, with the held
        /// amount green when it covers the cost and red otherwise; holding 50 of 80 meat renders a
        /// red 50 followed by /80.
        /// </summary>
        private string FormatRequirement(string currencyType, double required)
        {
            double amount = GameServices.Wallet.GetCurrency(currencyType);
            string currencyIcon = Constants.TMPSprites.GetString(currencyType);
            bool enough = amount >= required;
            
            return enough
                ? string.Format("<color=#96FF20FF>{0}</color>/{1} {2}", UIUtils.FormatNumber(amount), UIUtils.FormatNumber(required), currencyIcon)
                : string.Format("<color=#FF6251FF>{0}</color>/{1} {2}", UIUtils.FormatNumber(amount), UIUtils.FormatNumber(required), currencyIcon);
        }

        /// <summary>
        /// When player units change, any pending unit-info or unit-item selection is re-rendered;
        /// if both exist, the unit is rendered twice and the item selection's unit is rendered
        /// last.
        /// </summary>
        public void OnPlayerUnits(PlayerEntity entity, Dictionary<string, HeroData> units) {
            this._gameContext = Contexts.sharedInstance.game;
            
            if(this._gameContext.hasUnitInfoSelect)
                this.UpdateUnit(this._gameContext.unitInfoSelect.unitUid);
            
            if(this._gameContext.hasUnitItemSelect)
                this.UpdateUnit(this._gameContext.unitItemSelect.unitUid);
            
            this.UpdateSlotBadge();
            this.UpdateAutoEquipButtonState();
        }

        public void OnUnitInfoSelect(GameEntity entity, string unitUid, bool equipmentEnable) {
            this.UpdateUnit(unitUid);
            // Destroying the entity after rendering means each selection refreshes the popup once.
            entity.Destroy();
        }

        public void OnEquipmentSelectUiRemoved(UiEntity entity) {
            // The ui context is re-read here rather than assuming no selection remains, so the
            // cancel and upgrade-item buttons match the current state.
            this.hasEquipmentSelectUi = Contexts.sharedInstance.ui.hasEquipmentSelectUi;
            this.UpgradeEquipButton.gameObject.SetActive(this.hasEquipmentSelectUi);
            this.CancelButton.gameObject.SetActive(this.hasEquipmentSelectUi);
            this.UpdateAutoEquipButtonState();

            this.unequipText.text = hasEquipmentSelectUi ? "UNEQUIP" : "UNEQUIP ALL";
        }

        public void OnEquipmentSelectUi(UiEntity entity, string itemId, int itemElement) {
            this.unequipText.text = "UNEQUIP";
            this.UpgradeEquipButton.gameObject.SetActive(true);
            this.CancelButton.gameObject.SetActive(true);
            this.UpdateAutoEquipButtonState();
        }

        private void UpdateSlotBadge() {
            // Nothing can be shown before a unit id has been set.
            if(string.IsNullOrEmpty(this.unitUid)) return;

            PlayerEntity playerDataEntity = Contexts.sharedInstance.player.playerDataEntity;
            Dictionary<string, HeroData> units = playerDataEntity.playerUnits.units;
            HeroData unitData = units[this.unitUid];
            Dictionary<string, ItemData> itemData = unitData.equipment;
            // The slot badge shows when the equipped count differs from the unlocked slot count
            // and usable items exist, or when any equipped item can be upgraded. The notification
            // icon follows only the upgrade check.
            bool showSlotsBadge = unitData.equipment.Count != ItemHelper.GetUnlockSlotCount(unitData.id, unitData.level);
            bool hasUsableItems = ItemHelper.GetUsableItems().Count > 0;

            bool showItemUpgradeNotification = false;
            var upgradeableItems = from item in itemData where ItemHelper.IsItemUpgradeable(item.Key, false) select item;
            foreach (var keyValuePair in upgradeableItems)
            {
                showItemUpgradeNotification = true;
            }

            this.slotBadge.gameObject.SetActive(showSlotsBadge && hasUsableItems || showItemUpgradeNotification);
            this.upgradeButtonNotificationIcon.SetActive(showItemUpgradeNotification);
        }

        private void UpdateAutoEquipButtonState() {
            this.hasEquipmentSelectUi = Contexts.sharedInstance.ui.hasEquipmentSelectUi;
            // The player context is set in OnBeforeAppear; before that, only the tutorial unequip
            // rule at the end is applied.
            if(this._playerContext != null) {
                PlayerEntity playerDataEntity = this._playerContext.playerDataEntity;
                HeroData unitData = playerDataEntity.playerUnits.units[this.unitUid];
                Dictionary<string, ItemData> itemData = unitData.equipment;
                int unlockSlotCount = ItemHelper.GetUnlockSlotCount(unitData.id, unitData.level);
                bool areSlotsUnlocked = unlockSlotCount.Equals(itemData.Count);

                bool hasNothingEquipped = itemData.Count.Equals(0);
                bool hasBetterItemToEquip = false;
                foreach (var kvp in itemData) {
                    ItemData data = kvp.Value;
                    ConfigEntity config = ConfigManager.GetConfigEntity(data.id);
                    // The loop stops at the first equipped item that has a more powerful item
                    // available.
                    hasBetterItemToEquip = ItemHelper.HasMorePowerfulAvailableItem(data.id, config.itemConfig.rarity, data.level);

                    if(hasBetterItemToEquip) break;
                }

                var sortedAvailableItems = ItemHelper.GetSortedAvailableItemList(false);

                bool hasItemsToEquip = sortedAvailableItems.Count > 0;
                // Auto-equip shows when items are available, no item is selected, and either a
                // slot is unfilled or a better item exists. With 3 unlocked slots and 2 filled it
                // shows; with all 3 filled it shows only if a better item exists.
                this.AutoEquipButton.gameObject.SetActive(hasItemsToEquip && (areSlotsUnlocked && hasBetterItemToEquip || !areSlotsUnlocked) && !hasEquipmentSelectUi);
                autoEquipBadge.gameObject.SetActive(hasBetterItemToEquip);
                // This visibility is overwritten by the tutorial manager's rule below, which runs
                // last in every case.
                this.UnEquipAllButton.gameObject.SetActive(!hasNothingEquipped);
            }
            
            this.UnEquipAllButton.gameObject.SetActive(GameServices.TutorialManager.CanUnequipItem());
        }
    }
}
