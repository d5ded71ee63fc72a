/*
 * Counts battles started. Each entity that gains LoadBattle adds one to every play_battle quest. A
 * quest is marked complete, and the finished event sent, the first time current reaches goal.
 * Changed ids go out in one QuestSync.
 */
using Entitas;
using System.Collections.Generic;
using BrataRen.RaidNation.Services;
using BrataRen.RaidNation.Services.Backend;

namespace BrataRen.RaidNation.Features.Quest.System
{
    public class PlayBattleQuestTrackerSystem : ReactiveSystem<GameEntity>
    {
        QuestContext _context;

        public PlayBattleQuestTrackerSystem(Contexts context) : base(context.game)
        {
            _context = context.quest;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.LoadBattle);
        }

        protected override bool Filter(GameEntity entity)
        {
            // Checks again that LoadBattle is still there, because the component may have been
            // removed after the entity was collected.
            return entity.hasLoadBattle;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            List<string> syncQuests = new List<string>();

            // Quests are updated once per collected entity, so two LoadBattle entities in one
            // batch add 2.
            foreach (GameEntity e in entities)
            {
                QuestEntity[] qEntities = _context.GetEntities(QuestMatcher.Quest);
                foreach (QuestEntity q in qEntities)
                {
                    QuestData data = q.quest.data;

                    if (data.questType.Equals("play_battle"))
                    {
                        // Progress can go past the goal; only the first crossing sends the
                        // finished event.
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
