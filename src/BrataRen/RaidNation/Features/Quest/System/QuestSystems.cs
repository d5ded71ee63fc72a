/*
 * Groups the quest trackers into one feature. The systems run in the order they are added, so
 * QuestCollectSystem, added last, runs after every tracker in the same cycle.
 */
using BrataRen.RaidNation.Services;
using Entitas;

namespace BrataRen.RaidNation.Features.Quest.System
{
	public class QuestSystems : Feature
	{
		public QuestSystems(Contexts contexts)
		{
			Add(new PlayBattleQuestTrackerSystem(contexts));
			Add(new WinBattleQuestTrackerSystem(contexts));
			Add(new UpgradeItemQuestTrackerSystem(contexts));
			Add(new KillUnitQuestTrackerSystem(contexts));

			Add(new UpgradeHeroQuestTrackerSystem(contexts));

			Add(new CollectCurrencyTrackerSystem(contexts));
			Add(new ReachCurrencyQuestSystem(contexts));
			Add(new UnlockHeroQuestTrackerSystem(contexts));

			Add(new ReachArenaTrackerSystem(contexts));

			Add(new FullEquipHeroesQuestSystem(contexts));
			Add(new MaxOutQuestTrackerSystem(contexts));

			Add(new QuestCollectSystem(contexts));
		}
	}
}
