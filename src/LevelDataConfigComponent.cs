using Entitas;
using UnityEngine;

//you can extend these classes with your own scripts
[Config]
public class LevelDataConfigComponent : IComponent
{
    /// <summary>
    /// Parallel arrays: index i of each describes level[i].
    /// </summary>
    public int[] level;
    public int[] xpToPass;
    public int[] xpOnWin;
    public int[] xpOnLoss;
    public long[] maxGoldRewarded;
    public long[] minGoldRewarded;
    public int[] maxTokensRewarded;
    public int[] minTokensRewarded;
    public int[] maxMeatsRewarded;
    public int[] minMeatsRewarded;
} 
