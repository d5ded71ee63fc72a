/*
 * When a battle is marked completed, adds the session's count of killed enemy units to every
 * kill_unit quest and sends those quests in one QuestSync. The count is read from the game
 * context's battleSession, so the session must still exist when this system runs.
 */
using Entitas;
using System.Collections.Generic;
using BrataRen.RaidNation.Services;
using BrataRen.RaidNation.Services.Backend;

namespace BrataRen.RaidNation.Features.Quest.System
{
    public class KillUnitQuestTrackerSystem : ReactiveSystem<GameEntity>
    {
        private QuestContext questContext;
        private GameContext gameContext;

        public KillUnitQuestTrackerSystem(Contexts context) : base(context.game)
        {
            questContext = context.quest;
            gameContext = context.game;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.BattleCompleted);
        }

        protected override bool Filter(GameEntity entity)
        {
            return true;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            List<string> syncQuests = new List<string>();

            // Runs once per batch, however many BattleCompleted entities were collected, so the
            // kill count is added once.
            QuestEntity[] qEntities = questContext.GetEntities(QuestMatcher.Quest);
            int killCount = gameContext.battleSession.data.amountOfKilledEnemyUnits;
            foreach (QuestEntity e in qEntities)
            {
                QuestData data = e.quest.data;

                if (data.questType.Equals("kill_unit"))
                {
                    // Progress keeps growing after completion. Example: current 8, goal 10, 5
                    // kills gives 13 and marks the quest complete.
                    data.current += killCount;

                    // The isComplete check keeps the finished event from being sent again.
                    if (data.current >= data.goal && !data.isComplete)
                    {
                        AnalyticsUtils.SendQuestEvent("finished", e.id.value);
                        data.isComplete = true;
                    }

                    e.ReplaceQuest(data);
                    syncQuests.Add(e.id.value);
                }
            }

            if (syncQuests.Count > 0)
                GameServices.Sync.Add(new QuestSync(syncQuests));
        }
    }
}
