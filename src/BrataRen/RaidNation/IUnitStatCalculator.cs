/*
 * Looks up stats by unit ID and level: max level, combat values, two upgrade costs and upgrade XP.
 */
namespace BrataRen.RaidNation
{
    public interface IUnitStatCalculator
    {
        int GetMaxLevel(string id);
        double GetHP(string id, int level);
        double GetAttackDamage(string id, int level);
        float GetAttackTime(string id, int level);
        float GetAttackRange(string id, int level);
        float GetMoveSpeed(string id, int level);
        double GetUpgradeMeatCost(string id, int level);
        double GetUpgradeElixirCost(string id, int level);
        int GetUpgradeXPGain(string id, int level);
    }
}
