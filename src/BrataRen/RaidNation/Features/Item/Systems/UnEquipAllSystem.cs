/*
 * Turns unequip-all commands from the game context into item removals on the player's heroes. For
 * each command it looks up the hero by unit uid and takes off every equipped item through
 * ItemEquipment.UnEquip. It then destroys the command. All items and heroes changed in the batch
 * are published together in one call, after the loop. A command whose hero is unknown, or has
 * nothing equipped, is still consumed but publishes nothing.
 */
using System.Collections.Generic;
using Entitas;

namespace BrataRen.RaidNation.Features.Item.Systems
{
    /// <summary>
    /// Reacts to UnEquipAllCmd entities: takes every item off the hero, clearing their in-use
    /// flags and the camp unit's equipment as well.
    /// </summary>
    public class UnEquipAllSystem : ReactiveSystem<GameEntity>
    {
        private readonly PlayerContext playerContext;

        public UnEquipAllSystem(Contexts contexts) : base(contexts.game)
        {
            playerContext = contexts.player;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.UnEquipAllCmd);
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.hasUnEquipAllCmd;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            PlayerEntity player = playerContext.playerDataEntity;
            List<string> changedItems = new List<string>();
            List<string> changedUnits = new List<string>();

            foreach (GameEntity e in entities)
            {
                string unitUid = e.unEquipAllCmd.unitUid;
                if (player.playerUnits.units.TryGetValue(unitUid, out HeroData hero) && hero.equipment.Count > 0)
                {
                    // The keys are copied first so this loop stays valid if UnEquip removes
                    // entries from hero.equipment while it runs.
                    foreach (string itemKey in new List<string>(hero.equipment.Keys))
                    {
                        ItemEquipment.UnEquip(player, unitUid, itemKey);
                        changedItems.Add(itemKey);
                    }
                    // Two commands for the same hero in one batch list that hero only once in the
                    // published units.
                    if (!changedUnits.Contains(unitUid)) changedUnits.Add(unitUid);
                }

                // Every command is destroyed whatever the outcome, so a failed or empty one is
                // never collected again.
                e.Destroy();
            }

            // When nothing came off any hero, no publish happens at all.
            if (changedItems.Count > 0)
            {
                ItemEquipment.Publish(player, changedItems, changedUnits);
            }
        }
    }
}
