/*
 * Counts item upgrades for upgrade_item quests, reacting to UpgradeItemsCmd entities in the game
 * context. The Filter accepts a command only when it lists at least one item and none of those
 * items remain in the player's item dictionary. Each accepted command adds one to every
 * upgrade_item quest. The changed quests are sent in one QuestSync.
 */
using Entitas;
using System.Collections.Generic;
using BrataRen.RaidNation.Services;
using BrataRen.RaidNation.Services.Backend;

namespace BrataRen.RaidNation.Features.Quest.System
{
    /// <summary>
    /// Counts each item upgrade that went through for upgrade_item quests. ItemSystems runs
    /// first, and an upgrade went through when its fodder items are gone from the player's items
    /// (UpgradeItemSystem drops a command it cannot pay for and keeps them).
    /// </summary>
    public class UpgradeItemQuestTrackerSystem : ReactiveSystem<GameEntity>
    {
        QuestContext _context;
        PlayerContext _playerContext;

        public UpgradeItemQuestTrackerSystem(Contexts context) : base(context.game)
        {
            _context = context.quest;
            _playerContext = context.player;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.UpgradeItemsCmd);
        }

        protected override bool Filter(GameEntity entity)
        {
            // Filter reads the player's items at execute time, so this check depends on the item
            // systems having already applied the upgrade.
            if (!entity.hasUpgradeItemsCmd) return false;

            var playerItems = _playerContext.playerDataEntity.items.dict;
            foreach (string item in entity.upgradeItemsCmd.items)
            {
                // A single item still present rejects the whole command, so a partly consumed
                // command counts nothing.
                if (playerItems.ContainsKey(item)) return false;
            }
            // A command with an empty item list is rejected, because the loop above would
            // otherwise pass it.
            return entity.upgradeItemsCmd.items.Count > 0;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            List<string> syncQuests = new List<string>();

            foreach (GameEntity e in entities)
            {
                QuestEntity[] qEntities = _context.GetEntities(QuestMatcher.Quest);
                foreach (QuestEntity q in qEntities)
                {
                    QuestData data = q.quest.data;

                    if (data.questType.Equals(Constants.QuestType.UPGRADE_ITEM))
                    {
                        // One command adds exactly one, however many items it consumed.
                        data.current++;

                        if (data.current >= data.goal && !data.isComplete)
                        {
                            AnalyticsUtils.SendQuestEvent("finished", q.id.value);
                            data.isComplete = true;
                        }

                        q.ReplaceQuest(data);

                        syncQuests.Add(q.id.value);
                    }
                }
            }

            if (syncQuests.Count > 0)
                GameServices.Sync.Add(new QuestSync(syncQuests));
        }
    }
}
