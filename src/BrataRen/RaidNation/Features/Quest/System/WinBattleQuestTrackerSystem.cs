/*
 * Counts won battles for win_battle quests. It reacts to BattleCompleted entities in the game
 * context, and its Filter drops losses. Each win adds one to every win_battle quest. The changed
 * quests are replaced and sent together in one QuestSync.
 */
using Entitas;
using System.Collections.Generic;
using BrataRen.RaidNation.Services;
using BrataRen.RaidNation.Services.Backend;

namespace BrataRen.RaidNation.Features.Quest.System
{
    /// <summary>
    /// Counts each won battle for win_battle quests.
    /// </summary>
    public class WinBattleQuestTrackerSystem : ReactiveSystem<GameEntity>
    {
        QuestContext _context;

        public WinBattleQuestTrackerSystem(Contexts context) : base(context.game)
        {
            _context = context.quest;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.BattleCompleted);
        }

        protected override bool Filter(GameEntity entity)
        {
            // Losses never reach Execute, so they leave quest progress unchanged.
            return entity.hasBattleCompleted && entity.battleCompleted.isWin;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            List<string> syncQuests = new List<string>();

            foreach (GameEntity e in entities)
            {
                // The quest list is fetched again for each win, so two wins in one batch add 2 to
                // the same quest.
                QuestEntity[] qEntities = _context.GetEntities(QuestMatcher.Quest);
                foreach (QuestEntity q in qEntities)
                {
                    QuestData data = q.quest.data;

                    if (data.questType.Equals(Constants.QuestType.WIN_BATTLE))
                    {
                        // Complete quests keep counting past their goal. Only the finished event
                        // and the isComplete flag are one-time.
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

            // The same quest id may appear once per win in this list.
            if (syncQuests.Count > 0)
                GameServices.Sync.Add(new QuestSync(syncQuests));
        }
    }
}
