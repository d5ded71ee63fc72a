/*
 * Whenever PlayerUnits is set, counts the heroes at or above the maximum level that the Stat
 * service gives for their id, and writes that count into max_out_hero quests. Only quests whose
 * stored value differs are updated and synced. A quest stays complete even if the count later
 * falls below its goal.
 */
using Entitas;
using System.Collections.Generic;
using BrataRen.RaidNation.Features.Quest;
using BrataRen.RaidNation.Services;
using BrataRen.RaidNation.Services.Backend;

public class MaxOutQuestTrackerSystem : ReactiveSystem<PlayerEntity>
{
    private readonly PlayerContext playerContext;
    private readonly QuestContext questContext;

    public MaxOutQuestTrackerSystem(Contexts contexts) : base(contexts.player)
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
            int heroesMaxLevel = 0;

            foreach (var hero in heroesUnit)
            {
                // The maximum level is looked up for each hero by its id.
                int maxLevel = GameServices.Stat.GetMaxLevel(hero.Value.id);

                // A level at or above the maximum counts. Example: level 10 with a maximum of 10
                // counts; level 9 does not.
                if (hero.Value.level >= maxLevel)
                    heroesMaxLevel++;
            }

            QuestEntity[] quests = questContext.GetEntities(QuestMatcher.Quest);
            foreach (QuestEntity quest in quests)
            {
                QuestData data = quest.quest.data;
                // Quests whose current already equals the count are skipped, which avoids a
                // needless sync.
                if (data.questType.Equals("max_out_hero") && data.current.Equals(heroesMaxLevel) == false)
                {
                    data.current = heroesMaxLevel;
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
