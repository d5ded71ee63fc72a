using System.Collections.Generic;
using BrataRen.RaidNation.Services;
using Entitas;
using UnityEngine;
using Random = UnityEngine.Random;

namespace BrataRen.RaidNation.Player
{
    /// <summary>
    /// The treasure (config "treasure"): every finished battle adds a random amount to it (winMin
    /// to winMax on a win, loseMin to loseMax on a loss) up to its size for the player's level
    /// (sizeByLevel); once full it is TreasureReady. Collecting it (CollectTreasure on the player,
    /// or a SubmitTreasureCmd entity) pays goldReward gold, empties it and rests it for cooldown
    /// seconds, during which battles add nothing. The amount is held as the "treasure" currency,
    /// so it is synced and restored with the wallet; Treasure.timer is the rest time left (its end is
    /// kept in the DB, so a restart does not cut it short).
    /// </summary>
    public class TreasureSystems : Feature
    {
        public TreasureSystems(Contexts contexts)
        {
            Add(new TreasureTimerSystem(contexts));
            Add(new TreasureFillSystem(contexts));
            Add(new TreasureCollectSystem(contexts));
        }

        internal static TreasureConfigComponent Config
        {
            get { return ConfigManager.GetConfigEntity(Constants.ConfigKey.TREASURE).treasureConfig; }
        }

        /// <summary>
        /// sizeByLevel[level - 1]; levels past the table use its last entry.
        /// </summary>
        internal static int GetSize(PlayerEntity player)
        {
            int[] sizes = Config.sizeByLevel;
            return sizes[Mathf.Clamp(player.playerLevel.level, 1, sizes.Length) - 1];
        }
    }

    /// <summary>
    /// Sets the Treasure up from the wallet, then counts its rest time down with unscaled time.
    /// </summary>
    public class TreasureTimerSystem : IInitializeSystem, IExecuteSystem
    {
        private readonly PlayerContext playerContext;

        public TreasureTimerSystem(Contexts contexts)
        {
            playerContext = contexts.player;
        }

        public void Initialize()
        {
            PlayerEntity player = playerContext.playerDataEntity;
            double amount = GameServices.Wallet.GetCurrency(Constants.Currencies.TREASURE);
            player.ReplaceTreasure(amount, Mathf.Max(0f, AppServices.DB.GetLong("treasure_rest_end", 0) - BrataRen.Framework.Core.TimeUtils.GetEpochTimestamp()));
            player.isTreasureReady = amount >= TreasureSystems.GetSize(player);
        }

        public void Execute()
        {
            PlayerEntity player = playerContext.playerDataEntity;
            float oldTime = player.treasure.timer;
            if (oldTime <= 0f)
            {
                return;
            }

            float time = Mathf.Max(0f, oldTime - GameServices.Time.UnscaledDeltaTime);
            player.treasure.timer = time;
            // Listeners hear of it once per whole second and when the rest ends.
            if (Mathf.CeilToInt(oldTime) != Mathf.CeilToInt(time))
            {
                player.ReplaceTreasure(player.treasure.amount, time);
            }
        }
    }

    /// <summary>
    /// Adds a finished battle's share to the treasure.
    /// </summary>
    public class TreasureFillSystem : ReactiveSystem<GameEntity>
    {
        private readonly PlayerContext playerContext;

        public TreasureFillSystem(Contexts contexts) : base(contexts.game)
        {
            playerContext = contexts.player;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.BattleCompleted);
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.hasBattleCompleted;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            PlayerEntity player = playerContext.playerDataEntity;
            TreasureConfigComponent config = TreasureSystems.Config;
            int size = TreasureSystems.GetSize(player);

            foreach (GameEntity e in entities)
            {
                if (player.treasure.timer > 0f || player.treasure.amount >= size)
                {
                    continue;
                }

                bool isWin = e.battleCompleted.isWin;
                // Both bounds are inclusive.
                int added = isWin
                    ? Random.Range(config.winMin, config.winMax + 1)
                    : Random.Range(config.loseMin, config.loseMax + 1);
                double amount = System.Math.Min(size, player.treasure.amount + added);
                if (amount == player.treasure.amount)
                {
                    continue;
                }

                GameServices.Wallet.SetCurrency(Constants.Currencies.TREASURE, amount);
                player.ReplaceTreasure(amount, player.treasure.timer);
                player.isTreasureReady = amount >= size;
            }
        }
    }

    /// <summary>
    /// Pays out a full treasure when it is collected; a request while it is not ready is dropped.
    /// </summary>
    public class TreasureCollectSystem : ReactiveSystem<PlayerEntity>
    {
        private readonly PlayerContext playerContext;

        public TreasureCollectSystem(Contexts contexts) : base(contexts.player)
        {
            playerContext = contexts.player;
        }

        protected override ICollector<PlayerEntity> GetTrigger(IContext<PlayerEntity> context)
        {
            return context.CreateCollector(PlayerMatcher.AnyOf(PlayerMatcher.CollectTreasure, PlayerMatcher.SubmitTreasureCmd));
        }

        protected override bool Filter(PlayerEntity entity)
        {
            return entity.isCollectTreasure || entity.isSubmitTreasureCmd;
        }

        protected override void Execute(List<PlayerEntity> entities)
        {
            PlayerEntity player = playerContext.playerDataEntity;
            foreach (PlayerEntity e in entities)
            {
                if (e == player)
                {
                    e.isCollectTreasure = false;
                    e.isSubmitTreasureCmd = false;
                }
                else
                {
                    e.Destroy();
                }

                if (!player.isTreasureReady)
                {
                    continue;
                }

                TreasureConfigComponent config = TreasureSystems.Config;
                GameServices.Wallet.AddCurrency(Constants.Currencies.GOLD, config.goldReward);
                GameServices.Wallet.SetCurrency(Constants.Currencies.TREASURE, 0);
                player.isTreasureReady = false;
                player.ReplaceTreasure(0, config.cooldown);
                AppServices.DB.SetLong("treasure_rest_end", BrataRen.Framework.Core.TimeUtils.GetEpochTimestamp() + config.cooldown, true);
                AppServices.Audio.PlayEffect("collect_gold");
            }
        }
    }
}
