/*
 * Moves collect_gold, collect_meat and collect_trophy quests forward when the player gains the
 * matching currency. Every CurrencyAdded entity in the batch is checked against every quest that
 * is not yet complete. All changed quest ids are then sent in a single QuestSync.
 */
using Entitas;
using System.Collections.Generic;
using BrataRen.RaidNation.Services;
using BrataRen.RaidNation.Services.Backend;

namespace BrataRen.RaidNation.Features.Quest.System
{
    public class CollectCurrencyTrackerSystem : ReactiveSystem<PlayerEntity>
    {
        QuestContext _context;

        public CollectCurrencyTrackerSystem(Contexts context) : base(context.player)
        {
            _context = context.quest;
        }

        protected override ICollector<PlayerEntity> GetTrigger(IContext<PlayerEntity> context)
        {
            // Triggered by CurrencyAdded; Filter lets every collected entity through.
            return context.CreateCollector(PlayerMatcher.CurrencyAdded);
        }

        protected override bool Filter(PlayerEntity entity)
        {
            return true;
        }

        protected override void Execute(List<PlayerEntity> entities)
        {
            List<string> syncQuests = new List<string>();

            foreach (PlayerEntity e in entities)
            {
                QuestEntity[] qEntities = _context.GetEntities(QuestMatcher.Quest);
                foreach (QuestEntity q in qEntities)
                {
                    QuestData data = q.quest.data;

                    // Completed quests are not advanced any further, so the finished event is sent
                    // only once.
                    if (!data.isComplete)
                    {
                        string questCurrency = null;
                        // Maps a quest type to a currency id. Any other type leaves questCurrency
                        // null and is skipped.
                        switch (data.questType)
                        {
                            case "collect_gold":
                                questCurrency = "gold";
                                break;
                            case "collect_meat":
                                questCurrency = "meat";
                                break;
                            case "collect_trophy":
                                questCurrency = "trophy";
                                break;
                        }

                        if (questCurrency != null && e.currencyAdded.currencyId.Equals(questCurrency))
                        {
                            // The cast to int drops fractions, so a value of 2.9 adds 2.
                            data.current += (int)e.currencyAdded.value;
                            // Example: current 80, goal 100, adding 30 gives 110, which marks the
                            // quest complete.
                            if (data.current >= data.goal)
                            {
                                AnalyticsUtils.SendQuestEvent("finished", q.id.value);
                                data.isComplete = true;
                            }
                            // Replacing the component with the same data object raises the quest
                            // event, so listeners see the new progress.
                            q.ReplaceQuest(data);

                            // A quest matched by several currency events in one batch is added to
                            // this list once per match.
                            syncQuests.Add(q.id.value);
                        }
                    }
                }
            }

            if (syncQuests.Count > 0)
                GameServices.Sync.Add(new QuestSync(syncQuests));
        }
    }
}
