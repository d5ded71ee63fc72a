/*
 * Adds gained hero levels to upgrade_hero quests, using the levels stored on earlier PlayerUnits
 * changes. Each trigger compares every unit's level with the value kept in heroLevels. Only rises
 * are summed, and the new levels are stored for next time. Every upgrade_hero quest then has the
 * sum added, is replaced and is included in one QuestSync.
 */
using Entitas;
using System.Collections.Generic;
using BrataRen.RaidNation.Services;
using BrataRen.RaidNation.Services.Backend;

namespace BrataRen.RaidNation.Features.Quest.System
{
    /// <summary>
    /// Adds the levels heroes gained to upgrade_hero quests. The heroes' levels are kept from the
    /// last change of PlayerUnits, so a newly gained hero and the first load count nothing.
    /// </summary>
    public class UpgradeHeroQuestTrackerSystem : ReactiveSystem<PlayerEntity>
    {
        private readonly QuestContext questContext;
        /// <summary>
        /// Last seen level per unit uid, kept for the life of the system. Entries are never removed
        /// here.
        /// </summary>
        private readonly Dictionary<string, int> heroLevels = new Dictionary<string, int>();

        public UpgradeHeroQuestTrackerSystem(Contexts contexts) : base(contexts.player)
        {
            questContext = contexts.quest;
        }

        protected override ICollector<PlayerEntity> GetTrigger(IContext<PlayerEntity> context)
        {
            return context.CreateCollector(PlayerMatcher.PlayerUnits);
        }

        protected override bool Filter(PlayerEntity entity)
        {
            return entity.hasPlayerUnits;
        }

        protected override void Execute(List<PlayerEntity> entities)
        {
            List<string> syncQuests = new List<string>();

            foreach (PlayerEntity e in entities)
            {
                int levelsGained = 0;
                foreach (var hero in e.playerUnits.units)
                {
                    int previousLevel;
                    // A unit seen for the first time, or a level that fell, adds nothing. A unit
                    // stored at 3 that now reads 5 adds 2.
                    if (heroLevels.TryGetValue(hero.Key, out previousLevel) && hero.Value.level > previousLevel)
                    {
                        levelsGained += hero.Value.level - previousLevel;
                    }
                    // The level is stored even when it dropped, so a later rise counts from the
                    // lower value.
                    heroLevels[hero.Key] = hero.Value.level;
                }

                // When no levels were gained, the quests are left untouched and nothing is synced.
                if (levelsGained == 0) continue;

                QuestEntity[] quests = questContext.GetEntities(QuestMatcher.Quest);
                foreach (QuestEntity quest in quests)
                {
                    QuestData data = quest.quest.data;
                    if (data.questType.Equals(Constants.QuestType.UPGRADE_HERO))
                    {
                        // The gain is added to every upgrade_hero quest, including ones already
                        // complete, so progress can pass the goal.
                        data.current += levelsGained;
                        if (data.current >= data.goal && !data.isComplete)
                        {
                            AnalyticsUtils.SendQuestEvent("finished", quest.id.value);
                            data.isComplete = true;
                        }
                        syncQuests.Add(quest.id.value);
                        quest.ReplaceQuest(data);
                    }
                }
            }

            if (syncQuests.Count > 0)
                GameServices.Sync.Add(new QuestSync(syncQuests));
        }
    }
}
