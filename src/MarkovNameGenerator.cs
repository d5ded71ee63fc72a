/*
 * Generates names from a character-level Markov chain built from sample names. The constructor
 * counts each name length and, for every lowercase run of order characters, how often each
 * following character comes after it. Next picks a random starting run, draws a length from the
 * length counts, then appends one character at a time chosen from the counts for the last order
 * characters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class MarkovNameGenerator
{
    int order;
    Dictionary<int, float> lengthMap;
    Dictionary<string, Dictionary<string, float>> map;

    public MarkovNameGenerator(IEnumerable<string> names, int order)
    {
        lengthMap = new Dictionary<int, float>();
        map = new Dictionary<string, Dictionary<string, float>>();
        this.order = order;

        foreach (string name in names)
        {
            if (!lengthMap.ContainsKey(name.Length))
                lengthMap.Add(name.Length, 0);
            lengthMap[name.Length]++;

            // Names no longer than order add a length count but no transitions; "Mira" with order
            // 3 gives only "mir" -> "a".
            for (int i = 0; i < (name.Length - order); i++)
            {
                string cur = name.Substring(i, order).ToLower();
                string next = name.Substring(i + order, 1).ToLower();

                if (!map.ContainsKey(cur))
                    map.Add(cur, new Dictionary<string, float>());

                if (!map[cur].ContainsKey(next))
                    map[cur].Add(next, 0);

                map[cur][next]++;
            }
        }
    }

    static MarkovNameGenerator nameGen;
    public static string NextName
    { 
        get {
            if (nameGen == null)
            {
                // Built once on first use with order 3, then reused by every later call.
                nameGen = new MarkovNameGenerator(Names.List, 3);
            }

            return nameGen.Next(); 
        } 
    }

    public string Next()
    {
        List<string> keys = map.Keys.ToList();
        string cur = keys[UnityEngine.Random.Range(0, keys.Count)];

        string result = cur;

        float[] lengths = lengthMap.Values.ToArray();
        int lengthIndex = RandomUtils.GetWeightedRandomIndex(lengths);

        // Keys and Values of an unchanged Dictionary enumerate in matching order, so the index
        // drawn from the counts points at its own length.
        int[] lengthKeys = lengthMap.Keys.ToArray();
        int length = lengthKeys[lengthIndex];

        // Up to length letters are added after the starting run of order characters; the loop
        // stops early when the last run was never followed by a letter in the samples.
        for (int i = 0; i < length; i++)
        {
            if (!map.ContainsKey(cur))
                break;

            Dictionary<string, float> nextMap = map[cur];

            int nextIndex = RandomUtils.GetWeightedRandomIndex(nextMap.Values.ToArray());
            string letter = nextMap.Keys.ToArray()[nextIndex];

            result += letter;
            // The last order characters become the next key.
            cur = result.Substring(result.Length - order, order);
        }

        // Only the first character is uppercased; the rest stay lowercase from the keys.
        result = char.ToUpper(result[0]) + result.Substring(1, result.Length - 1);
        return result;
    }
}
