/*
 * Phases of finding a battle, and a balancer that turns player power and grouped player units into
 * pairs of enemy unit ID and count.
 */
using System;
using System.Collections.Generic;

namespace BrataRen.RaidNation.Battle
{
    public enum FindBattleState
    {
        NONE,

        MOVE_TO_MID, 
        FIND_MATCH,
        MOVE_TO_BATTLE,
        MOVE_TO_CAMP
    }

    public interface IEnemySpawnBalance
    {
        List<Tuple<string, int>> GetEnemyUnitIds(long playerPower, Dictionary<string, List<PlayerUnitData>> playerUnits);
    }
}
