/*
 * Keeps unlock_hero quests equal to the number of distinct hero types the player owns. It runs
 * whenever a player entity's PlayerUnits component is set. Heroes are counted by their type id,
 * not by their unit uid. That count is written into every unlock_hero quest whose stored value
 * differs. Changed quests are replaced and synced together in one QuestSync.
 */
using Entitas;
using System.Collections.Generic;
using BrataRen.RaidNation.Services;
using BrataRen.RaidNation.Services.Backend;

namespace BrataRen.RaidNation.Features.Quest.System
{
    /// <summary>
    /// Counts the different heroes the player owns and writes that count to unlock_hero quests.
    /// </summary>
    public class UnlockHeroQuestTrackerSystem : ReactiveSystem<PlayerEntity>
    {
        private readonly QuestContext questContext;

        public UnlockHeroQuestTrackerSystem(Contexts contexts) : base(contexts.player)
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
                // A set is used so duplicates of one type count once. Units with ids knight,
                // knight and archer give a count of 2.
                HashSet<string> heroIds = new HashSet<string>();
                foreach (var hero in e.playerUnits.units)
                {
                    heroIds.Add(hero.Value.id);
                }
                int unlockedHeroes = heroIds.Count;

                // Only unlock_hero quests whose current value differs from the new count are
                // touched.
                QuestEntity[] quests = questContext.GetEntities(QuestMatcher.Quest);
                foreach (QuestEntity quest in quests)
                {
                    QuestData data = quest.quest.data;
                    // As with the other count trackers, a quest is only written when the count
                    // changed, and a completed quest stays complete.
                    if (data.questType.Equals(Constants.QuestType.UNLOCK_HERO) && data.current.Equals(unlockedHeroes) == false)
                    {
                        data.current = unlockedHeroes;
                        if (data.current >= data.goal && !data.isComplete)
                        {
                            AnalyticsUtils.SendQuestEvent("finished", quest.id.value);
                            data.isComplete = true;
                        }
                        // The quest id is queued for sync before the component is replaced. Both
                        // happen only for quests that changed.
                        syncQuests.Add(quest.id.value);
                        quest.ReplaceQuest(data);
                    }
                }
            }

            // No QuestSync is queued when every unlock_hero quest already matched.
            if (syncQuests.Count > 0)
                GameServices.Sync.Add(new QuestSync(syncQuests));
        }
    }
}
