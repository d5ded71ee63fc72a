/*
 * Pays out chests that have been flagged for unlocking. For each flagged entity that has a chest,
 * it credits the chest's gold to the wallet and plays sound, floating text, flying icons and
 * particles at the chest. It then sets the destroyed flag and queues a chest sync.
 */
using System.Collections.Generic;
using Entitas;
using BrataRen.RaidNation.Services.Backend;
using BrataRen.RaidNation.Services;
using UnityEngine;

namespace BrataRen.Prototype
{
    public class UnlockChestSystem : ReactiveSystem<GameEntity>
    {
        public UnlockChestSystem(Contexts contexts) : base(contexts.game)
        {
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.UnlockChest);
        }

        protected override bool Filter(GameEntity entity)
        {
            // Execute reads entity.chest, so an entity that is flagged for unlocking but has no
            // chest component is dropped here.
            return entity.hasChest;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            foreach (var entity in entities)
            {
                GameServices.Wallet.AddCurrency("gold", entity.chest.goldAmount);
                AppServices.Audio.PlayEffect("collect_gold");
                GameUtils.CreateFloatingText(new Vector3(entity.position.value.x, entity.position.value.y),
                    Color.yellow, null, entity.chest.goldAmount);
                // The number of flying icons is capped at 13. A 50-gold chest sends 13 icons and a
                // 5-gold chest sends 5.
                FloatingImageManager.Instance.FlyWorld("gold","topgoldui",entity.view.controller.position,Mathf.Min(entity.chest.goldAmount,13));
                GameServices.VFX.Play("Prefabs/VFX/UiCoinParticle_Collect", entity.position.value);
                entity.isDestroyed = true;

                // One sync is queued per chest, so two chests unlocked in the same batch queue two
                // syncs.
                GameServices.Sync.Add(new ChestSync());
            }
        }
    }
}
