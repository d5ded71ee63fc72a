/*
 * Handles purchase requests on empty building tiles. For each tile the wallet is checked against
 * the farm tile cost. If gold covers it, the cost is spent, an analytics event is sent and the
 * tile is flagged destroyed. A level-1 farm is then built at the tile's position and a building
 * sync is queued. If gold falls short, only the request flag is cleared.
 */
using System.Collections.Generic;
using Entitas;
using BrataRen.Prototype;
using BrataRen.RaidNation.Services;
using BrataRen.RaidNation.Services.Backend;

namespace BrataRen.RaidNation
{
    public class PurchaseTileSystem : ReactiveSystem<GameEntity>
    {
        private WalletService wallet;
        private EntityService entityService;

        public PurchaseTileSystem(Contexts contexts) : base(contexts.game)
        {
            entityService = GameServices.Entity;
            wallet = GameServices.Wallet;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.AllOf(GameMatcher.BuildingTile, GameMatcher.PurchaseTile));
        }

        protected override bool Filter(GameEntity entity)
        {
            return true;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            // The cost is read once per batch, but affordability is rechecked per tile after each
            // spend. With 150 gold and a cost of 100, the first tile in a batch succeeds and the
            // second fails.
            var farmTileCost = GameUtils.GetFarmTileCost();
            foreach (var e in entities)
            {
                if (wallet.CanAfford("gold",farmTileCost))
                {
                    wallet.SpendCurrency("gold",farmTileCost);
                    AnalyticsUtils.SendEconSpendEvent("buy", "gold", "farm", farmTileCost, 
                        "farm", "1");
                    e.isDestroyed = true;
                    // The tile's components can still be read here because only the destroyed flag
                    // has been set.
                    var position = e.buildingTile.position;
                    AppServices.Audio.PlayEffect("buy_farm");
                    entityService.CreateBuilding("farm", 1, position);
                    GameServices.Sync.Add(new BuildingSync());
                }
                else
                {
                    // Clearing the flag lets a later purchase attempt on the same tile fire the
                    // collector again.
                    e.isPurchaseTile = false;
                }
            }
        }
    }
}
