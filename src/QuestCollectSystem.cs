/*
 * Handles QuestCollectCmd entities. It finds the quest whose id matches and that is not yet
 * collected, then marks it collected. It pays the reward named in that quest's config and animates
 * the reward from the mouse position. It starts the next quest in the chain with the current
 * progress carried over, then destroys the collected quest. The ids of collected quests and of new
 * chain quests are all sent in one QuestSync.
 */
using System.Collections.Generic;
using BrataRen.RaidNation.Services;
using Game.Data.Export;
using BrataRen.RaidNation.Services.Backend;
using UnityEngine;
using BrataRen.RaidNation.Features.Quest;
using BrataRen.Prototype;
using Entitas;

public class QuestCollectSystem : ReactiveSystem<QuestEntity>
{
    QuestContext _questContext;

    public QuestCollectSystem(Contexts context) : base(context.quest)
    {
        _questContext = context.quest;
    }

    protected override ICollector<QuestEntity> GetTrigger(IContext<QuestEntity> context)
    {
        return context.CreateCollector(QuestMatcher.QuestCollectCmd);
    }

    protected override bool Filter(QuestEntity entity)
    {
        return true;
    }

    protected override void Execute(List<QuestEntity> entities)
    {
        List<string> syncQuests = new List<string>();

        foreach (QuestEntity e in entities)
        {
            QuestEntity[] qEntities = _questContext.GetEntities(QuestMatcher.Quest);
            // The command's questId is compared with each quest's Id value.
            string completeQuestId = e.questCollectCmd.questId;
            foreach (QuestEntity q in qEntities)
            {
                QuestData data = q.quest.data;

                // The isCollected check stops a second command for the same quest from paying out
                // again.
                if (q.id.value.Equals(completeQuestId) && !data.isCollected)
                {
                    data.isCollected = true;

                    AnalyticsUtils.SendQuestEvent("collect", q.id.value);

                    // The reward comes from the config entity found by quest id. A collectType
                    // other than the two cases pays nothing, but the quest is still marked
                    // collected, chained and destroyed.
                    QuestConfigComponent questConfig = ConfigManager.GetConfigEntity(e.questCollectCmd.questId).questConfig;

                    switch (questConfig.collectType)
                    {
                        case "collectGold":
                            GameServices.Wallet.AddCurrency("gold", questConfig.collectAmount);
                            FloatingImageManager.Instance.Fly(
                                    "gold",
                                    "topgoldui",
                                    Input.mousePosition,
                                    Mathf.Min(questConfig.collectAmount, 15)
                            );
                            break;
                        case "collectMeat":
                            GameServices.Wallet.AddCurrency("meat", questConfig.collectAmount);
                            FloatingImageManager.Instance.Fly(
                                    "meat",
                                    "barracks",
                                    Input.mousePosition,
                                    Mathf.Min(questConfig.collectAmount, 15)
                            );
                            break;
                    }

                    // The quest component is replaced before the entity is destroyed, so listeners
                    // see the collected state first.
                    q.ReplaceQuest(data);

                    // The next quest starts with this quest's current value. If that already meets
                    // the new goal, isComplete stays false until a tracker next updates the quest.
                    string nextQuestId = CreateNextQuestFromChain(questConfig.chain, data.current);
                    if (nextQuestId != null)
                        syncQuests.Add(nextQuestId);

                    syncQuests.Add(q.id.value);
                    // A chain quest created above is not in qEntities, so this loop does not see
                    // it.
                    q.Destroy();
                }
            }
        }

        if (syncQuests.Count > 0)
            GameServices.Sync.Add(new QuestSync(syncQuests));
    }

    /// <summary>
    /// Does nothing when the chain has no next element. Returns the new quest's id, or null.
    /// </summary>
    private string CreateNextQuestFromChain(string chainType, int count)
    {
        // QuestHelper gives the next id in the chain, or null when the chain has ended.
        string nextQuestId = QuestHelper.GetNextElementFromChain(chainType);

        if (nextQuestId != null)
        {
            QuestConfigComponent nextQuestConfig = ConfigManager.GetConfigEntity(nextQuestId).questConfig;

            QuestData nextQuestData = new QuestData()
            {
                questType = nextQuestConfig.questType,
                current = count,
                goal = nextQuestConfig.goalAmount,
                isComplete = false,
                isCollected = false
            };

            // The new entity gets Id and Quest, which makes it visible to the trackers' quest
            // lookups from then on.
            QuestEntity nextQuest = _questContext.CreateEntity();

            nextQuest.AddId(nextQuestId);
            nextQuest.AddQuest(nextQuestData);
        }

        return nextQuestId;
    }
}
