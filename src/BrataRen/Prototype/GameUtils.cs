/*
 * Static helpers for game logic: per-axis vector clamping, floating text placed on the main
 * canvas, and reads and writes on the shared Contexts. The XP and cost helpers read config
 * entities from ConfigManager and index their arrays by player level, unit count or factory count.
 * Past the end of a table they use the last entry. The item, XP, chest and particle helpers either
 * set a player component again or create a new game entity.
 */
using System;
using System.Linq;
using BrataRen.Prototype;

using UnityEngine;

using Random = UnityEngine.Random;

namespace BrataRen.Prototype
{
    public static class GameUtils
    {
        /// <summary>
        /// Cached on first use by a tag lookup; Unity's bool check also treats a destroyed canvas
        /// as missing, so it is looked up again.
        /// </summary>
        private static RectTransform mainCanvasRect;
        
        /// <summary>
        /// Clamps each axis on its own, e.g. (5, -2, 1) between (0,0,0) and (3,3,3) gives (3, 0,
        /// 1).
        /// </summary>
        public static Vector3 Clamp(this Vector3 vector3, Vector3 min, Vector3 max)
        {
	        return new Vector3(Mathf.Clamp(vector3.x, min.x, max.x),
		        Mathf.Clamp(vector3.y, min.y, max.y), Mathf.Clamp(vector3.z, min.z, max.z));
        }

        public static Vector2 Clamp(this Vector2 vector2, Vector2 min, Vector2 max)
        {
	        return new Vector2(Mathf.Clamp(vector2.x, min.x, max.x),
		        Mathf.Clamp(vector2.y, min.y, max.y));
        }
        
        public static void CreateFloatingText(Vector3 position, Color clr, string textValue = null, long value = -1)
        {
            if(!mainCanvasRect)
            {
                mainCanvasRect = (GameObject.FindGameObjectWithTag("MainCanvas").transform as RectTransform);
            }

            // The default label is the value with a plus sign, e.g. value 50 shows "+50"; a
            // non-null textValue replaces it.
            string text = "+" + value;
            if(textValue != null)
            {
                text = textValue;
            }

            // world point to canvas rect position
            Vector2 viewportPosition = RectTransformUtility.WorldToScreenPoint(Camera.main, position);
            // Converts the screen point into local coordinates of the main canvas rect, writing
            // the result back into the same variable.
            RectTransformUtility.ScreenPointToLocalPointInRectangle(mainCanvasRect, viewportPosition, Camera.main, out viewportPosition);
        
            // The color depends only on value: anything below zero, including the -1 default when
            // only textValue is passed, uses the fixed color instead of clr.
            FloatingText.Instance.Create(text, viewportPosition, scaleFactor:0.6f, translation:2, 
                fontColor:value >= 0 ? clr : new Color(1, 0.403f, 0));
        }

        public static int GetXpAfterFight(bool isWin)
        {
            var levelingConfig = ConfigManager.GetConfigEntity("leveling_data");
            
            int playerLevel = Contexts.sharedInstance.player.playerDataEntity.playerLevel.level;
            // The level is capped at 25 and the tables are read as 1-based, so level 1 reads index
            // 0 and level 30 reads index 24.
            playerLevel = Mathf.Min(25, playerLevel);
            int xpAmount = levelingConfig.levelDataConfig.xpOnWin[playerLevel - 1];
            if (!isWin)
            {
                xpAmount = levelingConfig.levelDataConfig.xpOnLoss[playerLevel - 1];
            }

            return xpAmount;
        }

        public static void AddXp(int xpAmount)
        {
	        PlayerEntity playerEntity = Contexts.sharedInstance.player.playerDataEntity;
	        int xp = playerEntity.xP.value;
	        playerEntity.ReplaceXP(xp + xpAmount);
        }
        
        public static string AddItem(string itemId, int level = 1)
        {
	        PlayerEntity playerEntity = Contexts.sharedInstance.player.playerDataEntity;
	        // A fresh GUID keys each item, so adding the same itemId twice makes two entries; the
	        // key is returned to the caller.
	        string guid = Guid.NewGuid().ToString();
	        ItemData newItem = new ItemData {id = itemId, level = level, xp = 0.0f};
	        playerEntity.items.dict.Add(guid, newItem);
	        // Hands the same dictionary, already changed by Add, back to ReplaceItems so the
	        // component is set again.
	        playerEntity.ReplaceItems(playerEntity.items.dict);
	        return guid;
        }

        /// <summary>
        /// Returns false without creating anything when 20 chests already exist; chests flagged
        /// destroyed (a merge's inputs) are not counted.
        /// </summary>
        public static bool CreateChest(string type, bool isDropped, Vector2 position = default(Vector2))
        {
	        int chestCount = Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Chest).NoneOf(GameMatcher.Destroyed)).count;
	        if (chestCount >= Constants.Game.CHEST_LIMIT)
	        {
		        return false;
	        }
	        
	        // A position equal to default (0,0) counts as none given, so an explicit (0,0) is also
	        // replaced by a random spot.
	        if (position == default)
	        {
		        // Picks a random point in a rectangle centered on CHEST_AREA_ORIGIN: with origin
		        // (0,0) and size (4,2), x falls in [-2,2] and y in [-1,1].
		        var origin = Constants.Game.CHEST_AREA_ORIGIN - Constants.Game.CHEST_AREA_SIZE / 2;
		        var corner = Constants.Game.CHEST_AREA_ORIGIN + Constants.Game.CHEST_AREA_SIZE / 2;
		        position = new Vector2(Random.Range(origin.x, corner.x), Random.Range(origin.y, corner.y));
	        }
	        
	        Contexts.sharedInstance.game.CreateEntity().AddCreateChest(type, position, isDropped);
	        return true;
        }

        public static GameEntity CreateMovableParticle(string prefab, Vector2 startPos, Vector2 targetPos, float speed)
        {
	        GameEntity effect = Contexts.sharedInstance.game.CreateEntity();
	        effect.AddPrefab(prefab);
	        effect.AddPosition(startPos);
	        effect.AddVisualEffectMove(targetPos, startPos, 0, speed);
	        return effect;
        }

        public static int GetSummonCost(int value = -1)
        {
	        var configEntities = ConfigManager.GetConfigEntities(ConfigMatcher.SummonCostConfig);
	        var summonCosts = configEntities[0].summonCostConfig.values;
	        int currentUnitSummonCount = Contexts.sharedInstance.player.playerDataEntity.playerUnits.units.Count;
	        // With value -1 the current unit count becomes the index; any index past the end is
	        // clamped to the last entry.
	        if (value == -1) value = currentUnitSummonCount;
	        if (value >= summonCosts.Length) value = summonCosts.Length - 1;
	        // Once the unit count reaches the table length, the last cost is returned whatever
	        // value was asked. With 5 costs: 7 units gives costs[4], and 3 units with value 10
	        // also gives costs[4] through the clamp.
	        return currentUnitSummonCount >= summonCosts.Length ? summonCosts.Last() : summonCosts[value];
        }

        public static int GetFarmTileCost()
        {
	        var resourceFactories = Contexts.sharedInstance.game.GetEntities(GameMatcher.ResourceFactory);
	        var currentTileCount = resourceFactories.Length;
	        var configEntity = ConfigManager.GetConfigEntity("farm");
	        var costs = configEntity.farmTileCostConfig.values;
	        // The cost is indexed by the number of existing ResourceFactory entities: with 3
	        // costs, 0 factories gives costs[0] and 5 factories gives the last one.
	        if (currentTileCount >= costs.Length)
	        {
		        return costs.Last();
	        }
	        else
	        {
		        return configEntity.farmTileCostConfig.values[currentTileCount];
	        }
        }
        
        public static Color GetRarityColor(int rarity)
        {
	        
	        // Rarity is 1-based, so rarity 1 reads RARITY_COLORS[0]; any value outside 1..Length
	        // logs a warning and returns white.
	        if (rarity - 1 < 0 || rarity - 1 >= Constants.Game.RARITY_COLORS.Length)
	        {
		        Debug.LogWarning($"Invalid rarity: {rarity}");
		        return Color.white;
	        }
	        
	        return Util.HexToColor(Constants.Game.RARITY_COLORS[rarity - 1]);
        }

		}
}
