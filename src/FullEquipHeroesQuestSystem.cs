/*
 * Whenever PlayerUnits is set, counts the heroes whose number of equipment entries equals
 * MAX_EQUIPMENT_SLOT and writes that count into num_full_equipped_heroes quests. Only quests whose
 * stored value differs are updated and synced, so an unchanged count sends nothing. The count can
 * go down as well as up, but a quest that has reached its goal stays complete.
 */
using Entitas;
using System.Collections.Generic;
using BrataRen.RaidNation.Features.Quest;
using BrataRen.RaidNation.Services;
using BrataRen.RaidNation.Services.Backend;

public class FullEquipHeroesQuestSystem : ReactiveSystem<PlayerEntity>
{
    private readonly PlayerContext playerContext;
    private readonly QuestContext questContext;

    public FullEquipHeroesQuestSystem(Contexts contexts) : base(contexts.player)
    {
        playerContext = contexts.player;
        questContext = contexts.quest;
    }

    protected override ICollector<PlayerEntity> GetTrigger(IContext<PlayerEntity> context)
    {
        return context.CreateCollector(PlayerMatcher.PlayerUnits);
    }

    protected override bool Filter(PlayerEntity entity)
    {
        // Filter makes sure PlayerUnits is still present when Execute runs.
        return entity.hasPlayerUnits;
    }

    protected override void Execute(List<PlayerEntity> entities)
    {
        List<string> syncQuests = new List<string>();

        foreach (PlayerEntity e in entities)
        {
            Dictionary<string, HeroData> heroesUnit = e.playerUnits.units;
            int heroesFull = 0;

            foreach (var hero in heroesUnit)
            {
                // The count must match exactly; a hero with any other number of entries is not
                // counted.
                if (hero.Value.equipment.Count.Equals(Constants.Game.MAX_EQUIPMENT_SLOT))
                {
                    heroesFull++;
                }
            }

            QuestEntity[] quests = questContext.GetEntities(QuestMatcher.Quest);
            foreach (QuestEntity quest in quests)
            {
                QuestData data = quest.quest.data;
                // Quests whose current already equals the count are skipped, which avoids syncing
                // them again.
                if (data.questType.Equals("num_full_equipped_heroes") && data.current.Equals(heroesFull) == false)
                {
                    data.current = heroesFull;
                    // Example: three fully equipped heroes against a goal of 3 marks the quest
                    // complete and sends the finished event once.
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
