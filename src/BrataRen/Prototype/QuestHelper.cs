/*
 * Groups quest configs into chains by their chain name and compares live quest entities against
 * them. A chain's elements are ordered by ascending goal amount. GetNextElementFromChain matches a
 * quest's current progress against those goals to pick the first goal not yet reached.
 * GetQuestEntity finds a live quest by id with a linear scan.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Entitas;
using Logger = BrataRen.Framework.Logger.GGLogger;

namespace BrataRen.Prototype
{
	public static class QuestHelper
	{

		public static List<string> GetChainTypes()
		{
			List<string> chainTypes = new List<string>();
			ConfigEntity[] questConfigs = ConfigManager.GetConfigEntities(ConfigMatcher.QuestConfig);
			foreach (ConfigEntity questConfig in questConfigs)
			{
				// Keeps each chain name once, in the order it first appears among the configs.
				if (!chainTypes.Contains(questConfig.questConfig.chain))
				{
					chainTypes.Add(questConfig.questConfig.chain);
				}
			}

			return chainTypes;
		}
		public static Dictionary<string, int> GetChainElements(string chainName)
		{
			ConfigEntity[] questConfigs = ConfigManager.GetConfigEntities(ConfigMatcher.QuestConfig);
            Dictionary<string, int> chainElements = new Dictionary<string, int>();
            foreach (ConfigEntity questConfig in questConfigs)
            {
                if (questConfig.questConfig.chain.Equals(chainName))
                {
					// Keyed by config id, so a second config with the same id in this chain makes
					// Add throw.
					chainElements.Add(questConfig.id.value, questConfig.questConfig.goalAmount);
                }
            }

			// Callers read this by position with ElementAt, so enumeration must follow the
			// ascending goal order built here.
			return chainElements.OrderBy(s => s.Value).ToDictionary(s => s.Key, a => a.Value);
		}

		public static string GetNextElementFromChain(string chainName)
		{
			var chainElements = GetChainElements(chainName);
            QuestEntity[] quests = Contexts.sharedInstance.quest.GetEntities(QuestMatcher.Quest);
			int completedIdx = -1;
			foreach (QuestEntity quest in quests)
			{
			    if (ConfigManager.GetConfigEntity(quest.id.value).questConfig.chain.Equals(chainName))
			    {
					int currValue = quest.quest.data.current;
					for (int i = 0; i < chainElements.Count; i++)
					{
						if (chainElements.ElementAt(i).Value <= currValue)
						{
							// If several quests are in the chain, the highest reached index wins.
							// Example: goals a=5, b=10, c=20 with current 12 give completedIdx 1,
							// so c is returned. If no goal is reached, it stays -1 and the first
							// element is returned.
							completedIdx = Math.Max(completedIdx, i);
						}
					}
			    }
				
			}

			// Once the last goal is reached there is no next element. For example, current 25
			// gives completedIdx 2 with 3 elements.
			if (chainElements.Count <= completedIdx + 1)
			{
				return null;
			}

			return chainElements.ElementAt(completedIdx + 1).Key;
		}

		public static Entity GetQuestEntity(string id)
		{
			QuestEntity[] quests = Contexts.sharedInstance.quest.GetEntities(QuestMatcher.Quest);
            foreach (QuestEntity quest in quests)
            {
                if (id.Equals(quest.id.value))
                {
					return quest;
                } 
            }

			return null;
		}
	}
}
