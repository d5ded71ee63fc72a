/*
 * Queries the player's item dictionary to list items not in use, sort them by rarity and level,
 * and work out upgrades. An upgrade costs the target's upgradePoint minus its stored xp. That cost
 * is paid by consuming other unused items, weakest first, each adding the xpAddition for its
 * level. GetItemsToUpgradeNextLevel returns that selection, while IsItemUpgradeable runs the same
 * greedy pass and then checks the gold cost against the wallet. Tutorial state can override both
 * the xp cost and the gold cost.
 */
using System.Collections.Generic;
using System.Linq;
using BrataRen.RaidNation.Services;

namespace BrataRen.RaidNation
{
	public static class ItemHelper
	{
		/// <summary>
		/// Snapshot of one unused item: uid is its key in the player's item dictionary, id is its
		/// config id, and rarity is read from that config.
		/// </summary>
		public struct ItemStruct
		{
			public string uid;
			public string id;
			public int level;
			public int rarity;
		}

		public static Dictionary<string, ItemData> GetUsableItems()
		{
			Dictionary<string, ItemData> _items = Contexts.sharedInstance.player.playerDataEntity.items.dict;
			Dictionary<string, ItemData> usableItems = new Dictionary<string, ItemData>();

			foreach (KeyValuePair<string, ItemData> item in _items)
			{
				if (!item.Value.inUse)
				{
					usableItems.Add(item.Key, item.Value);
				}
			}

			return usableItems;
		}

		public static List<ItemStruct> GetSortedAvailableItemList(bool asc = false)
		{
			List<ItemStruct> sortedItems = new List<ItemStruct>();

			var items = Contexts.sharedInstance.player.playerDataEntity.items.dict;
			foreach (KeyValuePair<string, ItemData> item in items)
			{
				if (!item.Value.inUse)
				{
					sortedItems.Add(new ItemStruct
					{
						uid = item.Key,
						id = item.Value.id,
						level = item.Value.level,
						rarity = ConfigManager.GetConfigEntity(item.Value.id).itemConfig.rarity
					});
				}
			}

			if (asc)
			{
				// Ascending order puts the lowest rarity, then the lowest level, first, so the
				// upgrade helpers consume the weakest items before stronger ones.
				sortedItems =
					sortedItems.OrderBy(item => item.rarity)
						.ThenBy(item => item.level).ToList();

			}
			else
			{
				sortedItems =
					sortedItems.OrderByDescending(item => item.rarity)
						.ThenByDescending(item => item.level).ToList();
			}

			return sortedItems;
		}


		public static int GetUnlockSlotCount(string heroId, int level)
		{
			int[] equipmentUnlockLevels = ConfigManager.GetConfigEntity(heroId).upgradeConfig.equipmentUnlockLevel;
			int count = 0;
			// Counts thresholds at or below level without assuming they are sorted. For example,
			// unlock levels 1, 5, 10 at level 6 give 2.
			for (int i = 0; i < equipmentUnlockLevels.Length; ++i)
			{
				if (level >= equipmentUnlockLevels[i])
				{
					count++;
				}
			}

			return count;
		}

		public static List<string> GetItemsToUpgradeNextLevel(string itemKey)
		{
			var _items = Contexts.sharedInstance.player.playerDataEntity.items.dict;
			List<string> itemsForUpgrade = new List<string>();
			List<ItemStruct> sortedItems = GetSortedAvailableItemList(true);

			float xpNeededForUpgrade = GetUpgradePoint(_items[itemKey].id, _items[itemKey].level) - _items[itemKey].xp;
			itemsForUpgrade.Clear();
			foreach (ItemStruct item in sortedItems.Where(i => i.uid != itemKey))
			{
				// The need is checked before an item is added, so the last item may overshoot. A
				// need of 70 with fodder worth 40 each takes two items and ends at -10. A need
				// already at or below zero returns an empty list.
				if (xpNeededForUpgrade > 0)
				{
					itemsForUpgrade.Add(item.uid);
					// xpAddition is indexed by level minus one, so a level 1 item reads entry 0.
					xpNeededForUpgrade -= ConfigManager.GetConfigEntity(item.id).itemConfig.xpAddition[item.level - 1];
				}
				else
				{
					break;
				}
			}

			return itemsForUpgrade;
		}

		public static int GetTotalSlotCount()
		{
			// default slot count = 3
			return Constants.Game.MAX_EQUIPMENT_SLOT;
		}

		public static bool IsItemUpgradeable(string itemKey, bool isFree = false)
		{
			var _items = Contexts.sharedInstance.player.playerDataEntity.items.dict;
			List<ItemStruct> sortedItems = GetSortedAvailableItemList(true);
			if (!_items.ContainsKey(itemKey))
			{
				return false;
			}

			ItemData selectedItem = _items[itemKey];
			ConfigEntity selectedItemConfig = ConfigManager.GetConfigEntity(selectedItem.id);
			if (selectedItem.level >= selectedItemConfig.itemConfig.maxLevel)
			{
				return false;
			}

			float xpNeeded = GetUpgradePoint(selectedItem.id, selectedItem.level);

			xpNeeded -= selectedItem.xp;

			List<string> itemsForUpgrade = new List<string>();
			// Here xp is subtracted before the check, so at least one other item is always
			// counted. Running out of items before the need is covered yields false.
			foreach (ItemStruct item in sortedItems.Where(i => i.uid != itemKey))
			{
				float xp = ConfigManager.GetConfigEntity(item.id).itemConfig.xpAddition[item.level - 1];
				xpNeeded -= xp;
				itemsForUpgrade.Add(item.uid);
				if (xpNeeded <= 0)
				{
					// isFree skips the wallet check; otherwise the summed gold value of the chosen
					// items must be affordable.
					return isFree || GameServices.Wallet.CanAfford("gold", GetGoldValue(itemsForUpgrade));
				}
			}

			return false;
		}

		public static int GetGoldValue(List<string> items)
		{
			// The tutorial free-upgrade flag zeroes the whole cost. Otherwise each uid must exist
			// in the item dictionary or the indexer throws.
			if (GameServices.TutorialManager.IsItemUpgradeFree())
			{
				return 0;
			}

			var _items = Contexts.sharedInstance.player.playerDataEntity.items.dict;
			int gold = 0;
			foreach (string itemUID in items)
			{
				ItemData item = _items[itemUID];
				gold += GetGoldValue(item.id, item.level);
			}

			return gold;
		}

		private static int GetGoldValue(string id, int level)
		{
			// level as index is 1 less than the actual level
			ConfigEntity configEntity = ConfigManager.GetConfigEntity(id);
			// With maxLevel 5, levels 1 to 5 read goldValue entries 0 to 4, and level 6 returns 0.
			if (level - 1 >= configEntity.itemConfig.maxLevel)
			{
				return 0;
			}

			return configEntity.itemConfig.goldValue[level - 1];
		}

		public static int GetUpgradePoint(string id, int level)
		{
			float tutorialExp = GameServices.TutorialManager.GetFirstUpgradePoint();
			// A positive tutorial value replaces the cost for any id and level, truncated to int.
			if (tutorialExp > 0)
			{
				return (int)(tutorialExp);
			}

			ConfigEntity configEntity = ConfigManager.GetConfigEntity(id);
			// upgradePoint is indexed by the current level itself, not level minus one. At or
			// above maxLevel, the last entry is reused.
			if (level >= configEntity.itemConfig.maxLevel)
			{
				return configEntity.itemConfig.upgradePoint.Last();
			}

			return configEntity.itemConfig.upgradePoint[level];
		}

		public static bool HasMorePowerfulAvailableItem(string id, int rarity, int level)
		{
			List<ItemStruct> sortedItems = GetSortedAvailableItemList();
			string abilityId = ConfigManager.GetConfigEntity(id).itemConfig.abilityId;

			ConfigEntity abilityConfigEntity = ConfigManager.GetConfigEntity(abilityId);
			string[] effects = abilityConfigEntity.abilityConfig.effects;
			Dictionary<string, string>[] effectData = abilityConfigEntity.abilityConfig.effectData;
			// Only the first effect sets the comparison mode: plain effects match on effect name,
			// while stat modifications match on the modified attribute.
			bool isStatsModification = effects[0].Equals("StatModify") ||
									   effects[0].Equals("TempStatModify");

			foreach (ItemStruct item in sortedItems)
			{
				if ((item.rarity > rarity || (item.rarity.Equals(rarity) && item.level > level)))
				{
					string itemAbilityId = ConfigManager.GetConfigEntity(item.id).itemConfig.abilityId;
					ConfigEntity itemAbilityConfigEntity = ConfigManager.GetConfigEntity(itemAbilityId);
					Dictionary<string, string>[] itemEffectData = itemAbilityConfigEntity.abilityConfig.effectData;
					string[] itemEffects = itemAbilityConfigEntity.abilityConfig.effects;
					// Both checks run once per entry of the reference ability's effectData, so an
					// ability with no effect data never matches. Attributes are compared index by
					// index.
					for (int i = 0; i < effectData.Length; i++)
					{
						if (!isStatsModification && effects[0].Equals(itemEffects[0]))
						{
							return true;
						}

						if (isStatsModification && i < itemEffectData.Length && itemEffectData[i].TryGetValue("attribute", out string attribute2)
							&& effectData[i]["attribute"].Equals(attribute2))
						{
							return true;
						}
					}
				}
			}

			return false;
		}

		public static bool HasEquipmentUnlockUnit()
		{
			var heroItems = Contexts.sharedInstance.player.playerDataEntity.playerUnits.units;
			foreach (var item in heroItems)
			{
				HeroData hero = item.Value;
				// Returns true as soon as any owned hero has at least one slot unlocked at its
				// current level.
				if (GetUnlockSlotCount(hero.id, hero.level) > 0)
				{
					return true;
				}
			}

			return false;
		}

	}
}
