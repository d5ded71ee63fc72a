/*
 * Battle helpers over shared context state: an opponent test on ally and enemy flags, the summed
 * power of every unit in the player's camp, and the camp size of the current arena.
 */
using UnityEngine;

namespace BrataRen.RaidNation.Battle
{
public static class BattleUtils
{
    public static bool IsMyEnemy(GameEntity me, GameEntity other)
    {
        // Two entities are enemies only when both flags differ; sharing either flag, even two
        // entities with neither flag set, means not enemies.
        if (me.isAlly == other.isAlly)
            return false;

        if(me.isEnemy == other.isEnemy)
            return false;

        return true;
    }

    public static double GetPlayerArmyPower()
    {
        var camp = Contexts.sharedInstance.player.playerDataEntity.camp.units;
        double power = 0;

        foreach (var unit in camp)
        {
            power += BrataRen.RaidNation.Services.GameServices.Stat.GetPower(unit.Value.id, unit.Value.level, unit.Value.equipment);
        }
        return power;
    }

    public static int GetCampSize()
    {
        ConfigEntity[] arenaConfig = BrataRen.RaidNation.Player.ArenaSystem.GetArenas();
        // In level order; currentLevel counts from 1, so level 1 reads arenaConfig[0].
        int level = Contexts.sharedInstance.game.arena.currentLevel - 1;
        return arenaConfig[level].arenaConfig.campSize;
    }
}
}
