namespace BrataRen.MenuSystem {
    using BrataRen.Prototype;
    using BrataRen.RaidNation.Services;
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// One equipment slot of the unit popup. A filled slot is selected (EquipmentSelectUi) for
    /// unequipping, upgrading or replacing its item; an empty one clears that selection, so a
    /// picked item goes to a free slot; a locked one tells the unit level that unlocks it.
    /// </summary>
    public class EquipmentSelectItem : MonoBehaviour {
        [SerializeField] private Button selectButton;
        [SerializeField] private Image itemImage;
        [SerializeField] private Image itemBackground;
        [SerializeField] private TMPro.TextMeshProUGUI levelText;
        [SerializeField] private GameObject lockImage;

        private string unitId;
        private string itemUid;
        private int slot;
        private bool locked;
        private int index;

        private void Awake() {
            this.selectButton.onClick.AddListener(this.OnSelectButtonClicked);
        }

        private void OnDestroy() {
            this.selectButton.onClick.RemoveAllListeners();
        }

        public void Set(string unitId, string itemUid, int slot, bool locked, int index) {
            this.unitId = unitId;
            this.itemUid = itemUid;
            this.slot = slot;
            this.locked = locked;
            this.index = index;

            this.lockImage.SetActive(locked);
            this.itemImage.gameObject.SetActive(itemUid != null);
            this.levelText.gameObject.SetActive(itemUid != null);
            this.itemBackground.color = Color.white;
            if (itemUid == null) {
                return;
            }

            // The uid must be one of the player's items; equipped items stay there, marked in use.
            ItemData itemData = Contexts.sharedInstance.player.playerDataEntity.items.dict[itemUid];
            ConfigEntity configEntity = ConfigManager.GetConfigEntity(itemData.id);
            this.itemImage.sprite = SpriteManager.GetSprite(configEntity.info.image);
            this.itemBackground.color = GameUtils.GetRarityColor(configEntity.itemConfig.rarity);
            this.levelText.text = itemData.level.ToString();
        }

        private void OnSelectButtonClicked() {
            AppServices.Audio.PlayEffect("tap");
            if (this.locked) {
                // A slot past the unit's unlock levels never unlocks.
                int[] levels = ConfigManager.GetConfigEntity(this.unitId).upgradeConfig.equipmentUnlockLevel;
                GameUtils.CreateFloatingText(Constants.Game.CAMP_AREA_ORIGIN, Color.red,
                    this.slot < levels.Length ? "Unlocks in unit level " + levels[this.slot] + "!" : "Locked!");
                return;
            }

            UiContext uiContext = Contexts.sharedInstance.ui;
            if (this.itemUid == null) {
                if (uiContext.hasEquipmentSelectUi) {
                    uiContext.equipmentSelectUiEntity.Destroy();
                }
            }
            else if (uiContext.hasEquipmentSelectUi) {
                uiContext.ReplaceEquipmentSelectUi(this.itemUid, this.index);
            }
            else {
                uiContext.SetEquipmentSelectUi(this.itemUid, this.index);
            }

            GameEvents.OnItemSlotSelected.Dispatch(null);
        }
    }
}
