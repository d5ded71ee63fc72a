/*
 * Runs when AutoEquipCmd entities are collected. It equips spare items on each named hero through
 * ItemEquipment and destroys every command entity. After the whole batch it publishes the changed
 * items and units once and dispatches the equipped event.
 */
using System.Collections.Generic;
using BrataRen.RaidNation.Services;
using Entitas;

namespace BrataRen.RaidNation.Features.Item.Systems
{
    /// <summary>
    /// Reacts to AutoEquipCmd entities: fills the hero's free unlocked slots with the strongest
    /// spare items, highest rarity then highest level first.
    /// </summary>
    public class AutoEquipSystem : ReactiveSystem<GameEntity>
    {
        private readonly PlayerContext playerContext;

        public AutoEquipSystem(Contexts contexts) : base(contexts.game)
        {
            playerContext = contexts.player;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.AutoEquipCmd);
        }

        protected override bool Filter(GameEntity entity)
        {
            // Re-checks the component, which may be gone by the time the collected entity is
            // executed.
            return entity.hasAutoEquipCmd;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            PlayerEntity player = playerContext.playerDataEntity;
            List<string> changedItems = new List<string>();
            List<string> changedUnits = new List<string>();

            foreach (GameEntity e in entities)
            {
                string unitUid = e.autoEquipCmd.unitUid;
                if (player.playerUnits.units.TryGetValue(unitUid, out HeroData hero))
                {
                    // Example: 4 unlocked slots and 1 equipped item give 3 free slots; zero or
                    // negative free slots equip nothing.
                    int freeSlots = ItemHelper.GetUnlockSlotCount(hero.id, hero.level) - hero.equipment.Count;
                    // The list is built before equipping, so each spare item is taken at most once.
                    List<ItemHelper.ItemStruct> spareItems = ItemHelper.GetSortedAvailableItemList(false);
                    // The loop also stops when the spare items run out.
                    for (int i = 0; i < freeSlots && i < spareItems.Count; i++)
                    {
                        ItemEquipment.Equip(player, unitUid, spareItems[i].uid);
                        changedItems.Add(spareItems[i].uid);
                        if (!changedUnits.Contains(unitUid)) changedUnits.Add(unitUid);
                    }
                }

                // The command is destroyed even when the unit uid names no hero.
                e.Destroy();
            }

            // Nothing is published or dispatched when no item was equipped.
            if (changedItems.Count > 0)
            {
                ItemEquipment.Publish(player, changedItems, changedUnits);
                GameEvents.OnItemEquipped.Dispatch(null);
            }
        }
    }
}
