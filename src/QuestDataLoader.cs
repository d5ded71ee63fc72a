using System.Collections.Generic;
using BrataRen.Prototype;
using BrataRen.RaidNation.Features.Quest;
using BrataRen.RaidNation.Services;
using BrataRen.RaidNation.Services.Backend;

/// <summary>
/// Restores the saved quests, or gives a new player the first quest of every chain. Saved quests
/// whose id is no longer in the quest config are dropped.
/// </summary>
public class QuestDataLoader : IDataLoader
{
    public QuestDataLoader()
    {
    }

    public void Execute(RemoteData data)
    {
        if (data?.quest != null)
        {
            Load(data);
        }
        else
        {
            Create();
        }
    }

    private void Load(RemoteData data)
    {
        QuestContext questContext = Contexts.sharedInstance.quest;
        foreach (KeyValuePair<string, QuestData> quest in data.quest)
        {
            if (quest.Value == null || !Contexts.sharedInstance.config.config.entities.ContainsKey(quest.Key)
                || !ConfigManager.GetConfigEntity(quest.Key).hasQuestConfig)
                continue;

            QuestEntity questEntity = questContext.CreateEntity();
            questEntity.AddId(quest.Key);
            questEntity.AddQuest(quest.Value);
        }
    }

    /// <summary>
    /// The new quests are synced at once, so the server holds every chain from the start.
    /// </summary>
    private void Create()
    {
        QuestContext questContext = Contexts.sharedInstance.quest;
        List<string> syncQuests = new List<string>();
        foreach (string chain in QuestHelper.GetChainTypes())
        {
            string questId = QuestHelper.GetNextElementFromChain(chain);
            if (questId == null) continue;

            var questConfig = ConfigManager.GetConfigEntity(questId).questConfig;
            QuestEntity questEntity = questContext.CreateEntity();
            questEntity.AddId(questId);
            questEntity.AddQuest(new QuestData()
            {
                questType = questConfig.questType,
                current = 0,
                goal = questConfig.goalAmount,
                isComplete = false,
                isCollected = false
            });
            syncQuests.Add(questId);
        }

        if (syncQuests.Count > 0)
            GameServices.Sync.Add(new QuestSync(syncQuests));
    }
}
