/*
 * Copies the player's arena level into reach_arena quests whenever the Arena component is added or
 * replaced. Progress is overwritten with the level rather than incremented. Each matching quest is
 * synced on every change, even when its value stays the same.
 */
using Entitas;
using System.Collections.Generic;
using BrataRen.RaidNation.Services;
using BrataRen.RaidNation.Services.Backend;

namespace BrataRen.RaidNation.Features.Quest.System
{
    public class ReachArenaTrackerSystem : ReactiveSystem<GameEntity>
    {
        private QuestContext _context;

        public ReachArenaTrackerSystem(Contexts context) : base(context.game)
        {
            _context = context.quest;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.Arena);
        }

        protected override bool Filter(GameEntity entity)
        {
            // Filter makes sure Arena is still present when Execute runs.
            return entity.hasArena;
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

                    if (data.questType.Equals("reach_arena"))
                    {
                        // Example: level 4 with goal 5 stays incomplete. If the level later drops
                        // below the goal, isComplete stays true.
                        data.current = e.arena.currentLevel;

                        if (data.current >= data.goal && !data.isComplete)
                        {
                            AnalyticsUtils.SendQuestEvent("finished", q.id.value);
                            data.isComplete = true;
                        }

                        syncQuests.Add(q.id.value);
                        q.ReplaceQuest(data);
                    }
                }
            }
            if (syncQuests.Count > 0)
                GameServices.Sync.Add(new QuestSync(syncQuests));
        }
    }
}
