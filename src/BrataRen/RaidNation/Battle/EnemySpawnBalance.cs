using BrataRen.RaidNation.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

namespace BrataRen.RaidNation.Battle
{
    /// <summary>
    /// Picks an enemy army whose summed unit power lands near the player's power, drawing unit
    /// types and levels from the player's own roster.
    /// </summary>
    public class EnemySpawnBalance : IEnemySpawnBalance
    {
        private float difficultyPercentage;
        private Dictionary<int, float> inherents;
        private Dictionary<int, float> directWeights;
        private float percentAdd;
        private StringBuilder sb = new StringBuilder();

        public EnemySpawnBalance(float difficultyPercentage, Dictionary<int, float> inherents, Dictionary<int, float> directWeights, float percentAdd)
        {
            this.difficultyPercentage = difficultyPercentage;
            this.inherents = inherents;
            this.directWeights = directWeights;
            this.percentAdd = percentAdd;
        }

        /// <summary>
        /// Returns count of units that have the same (box) type by counting their. 
        /// units amounts seperately.
        /// 
        /// E.g there are 2 "Ogre-1" and 1 "Ogre-2" getting count of "Ogre" units will return 3
        /// </summary>
        private int GetCountOfUnitType(Dictionary<string, List<PlayerUnitData>> playerUnits, string type)
        {
            int count = 0;
            List<PlayerUnitData> units = playerUnits[type];
            foreach (var unit in units)
            {
                count += unit.amount;
            }
            return count;
        }

        /// <summary>
        /// The target is drawn uniformly from playerPower ± difficultyPercentage share; e.g. power
        /// 1000 with 0.2 gives a value between 800 and 1200.
        /// </summary>
        private double CalculateTargetEnemyArmyPower(long playerPower)
        {
            // The result is held in a float, so large long powers lose precision here.
            float min = playerPower - difficultyPercentage * playerPower;
            float max = playerPower + difficultyPercentage * playerPower;
            Log($"Army Power Range | Min: {min} Max: {max}\n");
            float targetPower = UnityEngine.Random.Range(min, max);
            Log($"Enemy Army Power: {targetPower}\n");
            return targetPower;
        }

        private int GetMaxLevel(Dictionary<string, List<PlayerUnitData>> playerUnits)
        {
            int maxLevel = 0;
            foreach (var type in playerUnits)
            {
                foreach (var u in type.Value)
                {
                    if (u.level > maxLevel)
                    {
                        maxLevel = u.level;
                    }
                }
            }
            return maxLevel;
        }

        /// <summary>
        /// Returns null when every type has an empty level list; otherwise picks a type weighted by
        /// how many units of it the player owns.
        /// </summary>
        private string GetRandomType(Dictionary<string, List<PlayerUnitData>> playerUnits)
        {
            string[] types = new string[playerUnits.Count];
            float[] weights = new float[playerUnits.Count];
            int typeIndex = 0;
            bool playerUnitsHasNoAmount = true;
            foreach (var type in playerUnits)
            {
                int countOfType = GetCountOfUnitType(playerUnits, type.Key);
                types[typeIndex] = type.Key;
                weights[typeIndex] = countOfType;
                typeIndex++;
                if (type.Value.Count > 0)
                {
                    playerUnitsHasNoAmount = false;
                }
            }
            float sum = weights.Sum();
            for (int i = 0; i < weights.Length; i++)
            {
                // Types with zero owned units get percentAdd as a fixed weight so they can still
                // be drawn; owned types get their share of the total count.
                if (Mathf.Abs(weights[i]) < 0.0001f)
                {
                    weights[i] = percentAdd;
                    continue;
                }
                weights[i] /= sum;
            }

            // Second normalisation, because adding percentAdd weights makes the first pass no
            // longer sum to 1. E.g. counts 3 and 0 with percentAdd 0.1 give 1 and 0.1, then about
            // 0.91 and 0.09.
            sum = weights.Sum();
            for (int i = 0; i < weights.Length; i++)
            {
                weights[i] /= sum;
            }

            Log("Weights\n");
            foreach (var weight in weights)
            {
                Log(weight.ToString());
                Log("\n");
            }


            // The weights are still built and logged before this check, so an empty roster returns
            // only after that work.
            if (playerUnitsHasNoAmount)
            {
                return null;
            }

            int index = RandomUtils.WeightedRandom(weights);
            return types[index];
        }

        // inherent = [#LEVELS] * inherent
        // weight = [#LEVELS] * weight
        // Level, Weight
        private List<Tuple<int, float>> CalculateChanceTable(Dictionary<string, List<PlayerUnitData>> playerUnits, string type)
        {
            List<PlayerUnitData> playerUnitsOfType = playerUnits[type];

            List<Tuple<int, float>> chanceTable = new List<Tuple<int, float>>();

            foreach (var unit in playerUnitsOfType)
            {
                float chance = unit.amount * GetDirectWeightForLevel(unit.level) + GetInherentForLevel(unit.level);
                chanceTable.Add(new Tuple<int, float>(unit.level, chance));
            }
            return chanceTable;
        }

        private float GetInherentForLevel(int level)
        {
            return inherents[level];
        }

        private float GetDirectWeightForLevel(int level)
        {
            return directWeights[level];
        }

        private int PickLevelFromChanceTable(List<Tuple<int, float>> chanceTable)
        {
            Log($"Size of chance table: {chanceTable.Count}\n");
            float[] weights = new float[chanceTable.Count];
            for (int i = 0; i < chanceTable.Count; i++)
            {
                Tuple<int, float> weight = chanceTable[i];
                weights[i] = weight.Item2;
            }

            int pickedIndex = RandomUtils.WeightedRandom(weights);
            Log($"Picked index: {pickedIndex}\n");
            int level = chanceTable[pickedIndex].Item1;
            Log($"Picked level: {level}\n");

            return level;
        }

        /// <summary>
        /// Returns -1 when the level is beyond the unit's max level, so callers can tell an
        /// impossible level from a real power.
        /// </summary>
        private double GetPowerOfUnit(string unitId, int level)
        {
            int unitMaxLevel = GameServices.Stat.GetMaxLevel(unitId);
            // Sanity check
            if (level - 1 >= unitMaxLevel)
            {
                return -1;
            }

            return GameServices.Stat.GetPower(unitId, level, null);
        }

        /// <summary>
        /// Fills every type with zero-amount entries for levels 1..highest owned level, so any type
        /// can be drawn at any of those levels. This mutates the caller's dictionary.
        /// </summary>
        private void ExtendLevels(Dictionary<string, List<PlayerUnitData>> playerUnits)
        {
            int maxLevel = GetMaxLevel(playerUnits);
            foreach (var t in playerUnits)
            {
                string type = t.Key;
                List<PlayerUnitData> units = playerUnits[type];
                for (int i = 1; i <= maxLevel; i++)
                {
                    bool levelFound = false;
                    foreach (var u in units)
                    {
                        if (u.level == i)
                        {
                            levelFound = true;
                            break;
                        }
                    }
                    if (!levelFound)
                        units.Add(new PlayerUnitData(i, 0));
                }
            }
        }

        /// <summary>
        /// Drops levels stronger than the remaining target power or beyond the type's max level
        /// and removes types left with no levels. Also mutates the caller's dictionary.
        /// </summary>
        private void ClearOpUnits(Dictionary<string, List<PlayerUnitData>> playerUnits, double targetPower)
        {
            List<string> types = new List<string>();
            foreach (var type in playerUnits)
            {
                for (int i = type.Value.Count - 1; i >= 0; i--)
                {
                    PlayerUnitData unitData = type.Value[i];
                    double unitPower = GetPowerOfUnit(type.Key, unitData.level);
                    if (unitPower < 0 || unitPower > targetPower)
                    {
                        // Iterating backwards keeps the indexes of unvisited entries valid while
                        // removing.
                        type.Value.Remove(unitData);
                    }
                }
                if (type.Value.Count == 0)
                {
                    types.Add(type.Key);
                }
            }

            // Clear empty types
            foreach(var t in types)
            {
                playerUnits.Remove(t);
            }
        }

        private void ClearSelectedTypes(Dictionary<string, List<PlayerUnitData>> playerUnits, List<string> selectedTypes)
        {
            foreach (var s in selectedTypes)
            {
                if (playerUnits.ContainsKey(s))
                {
                    playerUnits.Remove(s);
                }
            }
        }

        /// <summary>
        /// This is the final stop for the system, if code gets here it means can't find any unit that has lower power than targetPower.
        /// So instead of trying to get another unit, we upgrade the existing units.
        /// </summary>
        private List<Tuple<string, int>> UpgradeUnits(List<Tuple<string, int>> selectedUnits, double targetPower)
        {
            // Order Units by their power
            selectedUnits = selectedUnits.OrderByDescending(t => GetPowerOfUnit(t.Item1, t.Item2)).ToList();

            // If found something that when upgraded power will be equal to or less than targetpower, upgrade and end
            bool isUpgradePossible = false;
            // Try with each unit from lowest power unit to highest
            while (!isUpgradePossible)
            {
                // Only one upgrade is applied per pass; after an upgrade the while loop sorts
                // nothing again and restarts from the new last element.
                for (int i = selectedUnits.Count - 1; i >= 0; i--)
                {
                    string id = selectedUnits[i].Item1;
                    int level = selectedUnits[i].Item2;
                    double newPower = GetPowerOfUnit(id, level + 1);
                    // If its not possible to upgrade further, just continue with next unit
                    // but if upgrade power is fine, make the replacements and break loop to finish.
                    if (newPower >= 0 && (targetPower + GetPowerOfUnit(id, level) - newPower) > 0)
                    {
                        // Remove the unit we upgrade from the targetPower
                        targetPower += GetPowerOfUnit(id, level);
                        // Subtract the upgrade cost from targetPower
                        targetPower -= newPower;
                        selectedUnits.RemoveAt(i);
                        selectedUnits.Add(new Tuple<string, int>(id, level + 1));

                        Log($"Removed {id} {level} and added {id} {level + 1}\n");
                        isUpgradePossible = false;
                        break;
                    }

                    // If we here the loop, means we can't upgrade anything. (probably won't happen)
                    isUpgradePossible = true;
                }
            }

            return selectedUnits;
        }

        /// <param name="playerPower">Player's army power.</param>
        /// <param name="playerUnits">String is type of unit. 
        /// List is data pair with level-amount of unit.
        /// If one unit has 0 amount there will be no record of that level unit.
        /// Asteriks aren't counted
        /// </param>
        public List<Tuple<string, int>> GetEnemyUnitIds(long playerPower, Dictionary<string, List<PlayerUnitData>> playerUnits)
        {
            try
            {

                PrintPlayerUnitCounts(playerUnits);

                List<Tuple<string, int>> selectedUnits = new List<Tuple<string, int>>();
                List<string> selectedTypes = new List<string>();
                double currentTargetPower = CalculateTargetEnemyArmyPower(playerPower);

                ExtendLevels(playerUnits);

                foreach (var type in playerUnits)
                {
                    Log(type.Key);
                    Log(" | ");
                    foreach (var item in type.Value)
                    {
                        Log(item.level.ToString());
                        Log(" ");
                        Log(item.amount.ToString());
                        Log(" | ");
                    }
                    Log("\n");
                }

                // Taken before clearing, so it still names a type even if every type is later
                // removed; the dictionary must not be empty or First throws.
                string firstType = playerUnits.First().Key;

                // Each pass adds one unit of a new type, so the loop also ends once every type has
                // been used.
                while (currentTargetPower > 0)
                {
                    Log("---------o----------\n");
                    // Before starting, Clear units that are more powerful than targetPower.
                    ClearOpUnits(playerUnits, currentTargetPower);

                    // Clear already selected units (to avoid having more than 1 same type)
                    ClearSelectedTypes(playerUnits, selectedTypes);

                    // Pick a type that player has.
                    // If there is no type that we can pick it means we can't pick more units
                    // that would have less power than targetPower.
                    // Because first we clear out those units in this cycle.
                    string type = GetRandomType(playerUnits);
                    if (type == null)
                    {
                        // Add first unit because this means army power is very powerful.
                        if (selectedUnits.Count == 0)
                        {
                            selectedUnits.Add(new Tuple<string, int>(firstType, 1));
                        }

                        selectedUnits = UpgradeUnits(selectedUnits, currentTargetPower);

                        List<Tuple<string, int>> newList = new List<Tuple<string, int>>();
                        // Keeps at most 5 units, at their picked or upgraded levels.
                        for (int i = 0; i < Mathf.Min(5, selectedUnits.Count); i++)
                        {
                            Tuple<string, int> t = selectedUnits[i];
                            newList.Add(t);
                        }

                        selectedUnits = newList;

                        Log($"There is no unit that have power less than {currentTargetPower}\n");
                        break;
                    }

                    Log($"Picked type: {type}\n");

                    List<Tuple<int, float>> chanceTable = CalculateChanceTable(playerUnits, type);

                    PrintChances(chanceTable);

                    // The picked level has passed ClearOpUnits, so its power is not above the
                    // remaining target and the subtraction stays meaningful.
                    int level = PickLevelFromChanceTable(chanceTable);
                    double unitPower = GetPowerOfUnit(type, level);
                    selectedUnits.Add(new Tuple<string, int>(type, level));
                    selectedTypes.Add(type);
                    currentTargetPower -= unitPower;
                    Log($"Current target power {currentTargetPower}\n");
                }

                Log("Output:\n");
                foreach (var t in selectedUnits)
                {
                    Log(t.Item1);
                    Log(" ");
                    Log(t.Item2.ToString());
                    Log("\n");
                }

                return selectedUnits;
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void PrintChances(List<Tuple<int, float>> chances)
        {
            Log("-----------------\n");
            Log("|Level\t|Chance\t|\n");
            Log("-----------------\n");
            foreach (var chance in chances)
            {
                Log($"|{chance.Item1}\t\t|{chance.Item2}\t\t|\n");
            }
            Log("-----------------\n");
        }

        private void PrintPlayerUnitCounts(Dictionary<string, List<PlayerUnitData>> playerUnits)
        {
            Log($"Counts per type:");
            Log("\n");
            foreach (string type in playerUnits.Keys)
            {
                Log(type);
                Log(" ");
                Log(GetCountOfUnitType(playerUnits, type).ToString());
                Log("\n");
            }
        }

        /// <summary>
        /// Empty, so all logging calls do nothing.
        /// </summary>
        private void Log(string message)
        {

        }
    }

    public class PlayerUnitData
    {
        public int level;
        public int amount;

        public PlayerUnitData(int level, int amount)
        {
            this.level = level;
            this.amount = amount;
        }
    }



}
