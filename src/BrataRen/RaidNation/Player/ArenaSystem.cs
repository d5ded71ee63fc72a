using System.Collections.Generic;
using System.Linq;
using BrataRen.RaidNation.Services;
using Entitas;

namespace BrataRen.RaidNation.Player
{
    /// <summary>
    /// Keeps the Arena in step with the player's trophies: the current arena is the highest one
    /// whose required trophies are held, so losing trophies can move the player back down. Each
    /// arena reached for the first time (DB "max_arena_reach") raises NewArenaUi with the new
    /// arena's camp size.
    /// </summary>
    public class ArenaSystem : ReactiveSystem<PlayerEntity>, IInitializeSystem
    {
        private readonly GameContext gameContext;
        private readonly UiContext uiContext;

        public ArenaSystem(Contexts contexts) : base(contexts.player)
        {
            gameContext = contexts.game;
            uiContext = contexts.ui;
        }

        protected override ICollector<PlayerEntity> GetTrigger(IContext<PlayerEntity> context)
        {
            return context.CreateCollector(PlayerMatcher.Currency);
        }

        protected override bool Filter(PlayerEntity entity)
        {
            return entity.hasCurrency;
        }

        /// <summary>
        /// Places the player in the arena the loaded trophies give; arenas held before this device
        /// saw them count as reached, so no popup is raised for them.
        /// </summary>
        public void Initialize()
        {
            int level = UpdateArena().level;
            if (level > AppServices.DB.GetInt(Constants.DBKeys.MAX_ARENA_REACH, 1))
            {
                AppServices.DB.SetInt(Constants.DBKeys.MAX_ARENA_REACH, level, true);
            }
        }

        protected override void Execute(List<PlayerEntity> entities)
        {
            ArenaConfigComponent arena = UpdateArena();
            if (arena.level > AppServices.DB.GetInt(Constants.DBKeys.MAX_ARENA_REACH, 1))
            {
                AppServices.DB.SetInt(Constants.DBKeys.MAX_ARENA_REACH, arena.level, true);
                AppServices.Audio.PlayEffect("arena_upgrade");
                uiContext.ReplaceNewArenaUi(arena.campSize);
            }
        }

        /// <summary>
        /// Replaces the Arena only when it changed, and returns the current arena's config.
        /// </summary>
        private ArenaConfigComponent UpdateArena()
        {
            ConfigEntity[] arenas = GetArenas();
            double trophies = GameServices.Wallet.GetCurrency("trophy");
            int index = 0;
            while (index + 1 < arenas.Length && trophies >= arenas[index + 1].arenaConfig.requiredTrophies)
            {
                index++;
            }

            ArenaConfigComponent current = arenas[index].arenaConfig;
            string id = arenas[index].id.value;
            // 0 at the last arena: there is no next level to reach.
            int required = index + 1 < arenas.Length ? arenas[index + 1].arenaConfig.requiredTrophies : 0;
            if (!gameContext.hasArena || gameContext.arena.currentId != id || gameContext.arena.requiredTrophyForNextLevel != required)
            {
                gameContext.ReplaceArena(id, current.level, required);
            }
            return current;
        }

        /// <summary>
        /// The arena configs in ascending level order.
        /// </summary>
        internal static ConfigEntity[] GetArenas()
        {
            return ConfigManager.GetConfigEntities(ConfigMatcher.ArenaConfig).OrderBy(a => a.arenaConfig.level).ToArray();
        }
    }
}
