namespace BrataRen.MenuSystem {
    using System.Collections.Generic;
    using BrataRen.RaidNation;
    using UnityEngine;

    /// <summary>
    /// The unit popup's list of spare items, best first. It follows the unit shown (UnitItemSelect)
    /// and the inventory; a tapped item (SelectItemUi) is equipped on that unit by an EquipItemCmd,
    /// unless the item upgrade popup is open and takes the tap as fodder.
    /// </summary>
    public class UIEquipItemList : MonoBehaviour, IUnitItemSelectListener, IItemsListener, ISelectItemUiListener {
        [SerializeField] private ListController itemListController;

        private void Awake() {
            // The events are broadcast, so fresh entities carry the listeners.
            Contexts.sharedInstance.game.CreateEntity().AddUnitItemSelectListener(this);
            Contexts.sharedInstance.player.CreateEntity().AddItemsListener(this);
            Contexts.sharedInstance.ui.CreateEntity().AddSelectItemUiListener(this);
        }

        private void UpdateList() {
            List<ItemHelper.ItemStruct> available = ItemHelper.GetSortedAvailableItemList();
            this.itemListController.CreateList(available.Count, (i, go) => go.GetComponent<ItemSelectItem>().Set(available[i].uid));
        }

        public void OnUnitItemSelect(GameEntity entity, string unitUid) {
            this.UpdateList();
        }

        public void OnItems(PlayerEntity entity, Dictionary<string, ItemData> dict) {
            if (this.gameObject.activeInHierarchy) {
                this.UpdateList();
            }
        }

        public void OnSelectItemUi(UiEntity entity, string itemKey) {
            if (this.gameObject.activeInHierarchy && !Main.Instance.menuManager.IsPresentingPopup<ItemUpgradePopup>()) {
                Contexts.sharedInstance.game.CreateEntity().isEquipItemCmd = true;
            }
        }
    }
}
