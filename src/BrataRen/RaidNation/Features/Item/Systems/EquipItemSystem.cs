using System.Collections.Generic;
using BrataRen.RaidNation.Services;
using Entitas;

namespace BrataRen.RaidNation.Features.Item.Systems
{
    /// <summary>
    /// Reacts to EquipItemCmd entities: equips the item picked in the item list (SelectItemUi) on
    /// the hero shown in the unit popup (UnitItemSelect). When a filled slot is selected
    /// (EquipmentSelectUi) its item is taken off first, so the new one takes its place; otherwise
    /// the item goes into a free unlocked slot. Both selections end with the command.
    /// </summary>
    public class EquipItemSystem : ReactiveSystem<GameEntity>
    {
        private readonly PlayerContext playerContext;
        private readonly GameContext gameContext;
        private readonly UiContext uiContext;

        public EquipItemSystem(Contexts contexts) : base(contexts.game)
        {
            playerContext = contexts.player;
            gameContext = contexts.game;
            uiContext = contexts.ui;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.EquipItemCmd);
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.isEquipItemCmd;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            PlayerEntity player = playerContext.playerDataEntity;
            List<string> changedItems = new List<string>();
            List<string> changedUnits = new List<string>();
            bool equipped = false;

            foreach (GameEntity e in entities)
            {
                string itemKey = uiContext.hasSelectItemUi ? uiContext.selectItemUi.itemKey : null;
                string unitUid = gameContext.hasUnitItemSelect ? gameContext.unitItemSelect.unitUid : null;

                if (itemKey != null && unitUid != null
                    && player.items.dict.TryGetValue(itemKey, out ItemData item) && !item.inUse
                    && player.playerUnits.units.TryGetValue(unitUid, out HeroData hero))
                {
                    // A selected filled slot is emptied first so the new item replaces it.
                    string slotItemKey = uiContext.hasEquipmentSelectUi ? uiContext.equipmentSelectUi.itemKey : null;
                    if (slotItemKey != null && hero.equipment.ContainsKey(slotItemKey))
                    {
                        ItemEquipment.UnEquip(player, unitUid, slotItemKey);
                        changedItems.Add(slotItemKey);
                        if (!changedUnits.Contains(unitUid)) changedUnits.Add(unitUid);
                    }

                    if (hero.equipment.Count < ItemHelper.GetUnlockSlotCount(hero.id, hero.level))
                    {
                        ItemEquipment.Equip(player, unitUid, itemKey);
                        changedItems.Add(itemKey);
                        if (!changedUnits.Contains(unitUid)) changedUnits.Add(unitUid);
                        equipped = true;
                    }
                }

                if (uiContext.hasSelectItemUi) uiContext.selectItemUiEntity.Destroy();
                if (uiContext.hasEquipmentSelectUi) uiContext.equipmentSelectUiEntity.Destroy();
                e.Destroy();
            }

            if (changedItems.Count > 0)
            {
                ItemEquipment.Publish(player, changedItems, changedUnits);
            }

            if (equipped)
            {
                GameEvents.OnItemEquipped.Dispatch(null);
            }
        }
    }
}
