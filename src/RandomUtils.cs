using UnityEngine;

/// <summary>
/// Weighted picks over a list of non-negative weights.
/// </summary>
public static class RandomUtils
{
    /// <summary>
    /// Index i is picked with probability weights[i] / sum; an all-zero list gives index 0.
    /// </summary>
    public static int GetWeightedRandomIndex(float[] weights)
    {
        float sum = 0;
        foreach (float weight in weights)
        {
            sum += weight;
        }

        float pick = Random.Range(0f, sum);
        for (int i = 0; i < weights.Length; i++)
        {
            if (pick < weights[i])
            {
                return i;
            }
            pick -= weights[i];
        }

        // Reached only when the pick lands on the sum itself: the last positive weight wins.
        int last = weights.Length - 1;
        while (last > 0 && weights[last] <= 0)
        {
            last--;
        }
        return last;
    }

    public static int WeightedRandom(float[] weights)
    {
        return GetWeightedRandomIndex(weights);
    }
}
