/*
 * Collects a factory's stored output when an entity has both ResourceFactory and Collect. The
 * stored amount is credited to the wallet under the resource id configured for the factory's
 * current level, and feedback effects are shown. Storage is then emptied and the request flag
 * cleared, so production can resume.
 */
using System.Collections.Generic;
using Entitas;
using BrataRen.Prototype;
using BrataRen.RaidNation.Services;
using BrataRen.RaidNation.Services.Backend;
using UnityEngine;

namespace BrataRen.RaidNation
{
    public class CollectResourceFactorySystem : ReactiveSystem<GameEntity>
    {
        /// <summary>
        /// The wallet is captured in the constructor, so GameServices.Wallet must already exist
        /// when this system is built.
        /// </summary>
        private readonly WalletService walletService;

        public CollectResourceFactorySystem(Contexts contexts) : base(contexts.game)
        {
            walletService = GameServices.Wallet;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.AllOf(GameMatcher.ResourceFactory, GameMatcher.Collect));
        }

        protected override bool Filter(GameEntity entity)
        {
            return true;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            foreach (var e in entities)
            {
                var config = ConfigManager.GetConfigEntity(e);
                // Config arrays are indexed by level minus one, so a level-2 factory reads
                // resourceId[1]. Level 0, or a level past the array's end, throws.
                var resourceId = config.factoryConfig.resourceId[e.level.value - 1];

                GameUtils.CreateFloatingText(new Vector2(e.position.value.x, e.position.value.y),
                    Color.red, null, e.resourceFactory.storage);
                FloatingImageManager.Instance.FlyWorld("meat", "barracks",
                    e.view.controller.position, Mathf.Min(e.resourceFactory.storage, 13));
                GameServices.VFX.Play("Prefabs/VFX/UiMeatParticle_Collect", e.position.value);
                AppServices.Audio.PlayEffect("collect_meat");
                // Effects and the credit run even when storage is 0, in which case 0 is added.
                walletService.AddCurrency(resourceId, e.resourceFactory.storage);
                // Clearing the flag lets a later Collect on the same entity trigger the collector
                // again.
                e.isCollect = false;
                // The timer and capacity are kept and storage is reset to 0. ResourceFactorySystem
                // only produces while storage is below capacity, so a full factory starts
                // producing again after this.
                e.ReplaceResourceFactory(e.resourceFactory.time, e.resourceFactory.capacity, 0);
                GameServices.Sync.Add(new BuildingSync());
            }
        }
    }
}
