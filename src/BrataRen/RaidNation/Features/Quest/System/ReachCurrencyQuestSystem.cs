/*
 * Mirrors the player's wallet into reach-currency quests whenever a player entity's Currency
 * component is set. Every quest entity is scanned, and reach_gold, reach_meat and reach_trophy
 * quests are mapped to a wallet key. Each such quest gets its progress overwritten with the held
 * amount. Quests whose value changed are replaced on their entity and gathered into one QuestSync
 * sent at the end.
 */
using Entitas;
using System.Collections.Generic;
using BrataRen.RaidNation.Services;
using BrataRen.RaidNation.Services.Backend;

namespace BrataRen.RaidNation.Features.Quest.System
{
    /// <summary>
    /// Writes the player's current gold, meat or trophies to reach_gold, reach_meat and
    /// reach_trophy quests each time the wallet changes.
    /// </summary>
    public class ReachCurrencyQuestSystem : ReactiveSystem<PlayerEntity>
    {
        QuestContext _context;

        public ReachCurrencyQuestSystem(Contexts context) : base(context.player)
        {
            _context = context.quest;
        }

        protected override ICollector<PlayerEntity> GetTrigger(IContext<PlayerEntity> context)
        {
            return context.CreateCollector(PlayerMatcher.Currency);
        }

        protected override bool Filter(PlayerEntity entity)
        {
            return entity.hasCurrency;
        }

        protected override void Execute(List<PlayerEntity> entities)
        {
            List<string> syncQuests = new List<string>();

            foreach (PlayerEntity e in entities)
            {
                Dictionary<string, double> wallet = e.currency.dict;
                // The quest list is fetched again for each triggering player entity, so each pass
                // sees the quests replaced by the pass before.
                QuestEntity[] qEntities = _context.GetEntities(QuestMatcher.Quest);
                foreach (QuestEntity q in qEntities)
                {
                    QuestData data = q.quest.data;

                    // Any other quest type leaves questCurrency null and is skipped below, as is a
                    // currency the wallet has no entry for.
                    string questCurrency = null;
                    switch (data.questType)
                    {
                        case Constants.QuestType.REACH_GOLD:
                            questCurrency = "gold";
                            break;
                        case Constants.QuestType.REACH_MEAT:
                            questCurrency = "meat";
                            break;
                        case Constants.QuestType.REACH_TROPHY:
                            questCurrency = "trophy";
                            break;
                    }

                    double amount;
                    if (questCurrency == null || !wallet.TryGetValue(questCurrency, out amount)) continue;

                    // Progress is the amount held, so spending lowers it, while isComplete stays
                    // set once reached.
                    int current = (int)amount;
                    // An unchanged amount neither replaces the quest nor syncs it. The cast
                    // truncates, so 99.9 gold counts as 99.
                    if (data.current.Equals(current)) continue;

                    data.current = current;
                    // The finished analytics event is sent only on the first crossing of the goal,
                    // because isComplete is set right after it.
                    if (data.current >= data.goal && !data.isComplete)
                    {
                        AnalyticsUtils.SendQuestEvent("finished", q.id.value);
                        data.isComplete = true;
                    }

                    q.ReplaceQuest(data);
                    syncQuests.Add(q.id.value);
                }
            }

            // All changed quests go out in a single QuestSync. When none changed, nothing is
            // queued.
            if (syncQuests.Count > 0)
                GameServices.Sync.Add(new QuestSync(syncQuests));
        }
    }
}
