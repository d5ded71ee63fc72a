using Entitas;
using BrataRen.RaidNation.Services;

namespace BrataRen.RaidNation.Battle
{
    /// <summary>
    /// Counts down the attack timer of every unit standing in range of its target and flags an
    /// Attack when it runs out; the melee and ranged attack systems carry the attack out.
    /// </summary>
    public class AttackSystem : IInitializeSystem, IExecuteSystem
    {
        GameContext gameContext;
        IGroup<GameEntity> attackerGroup;

        public AttackSystem(Contexts contexts)
        {
            gameContext = contexts.game;
        }

        public void Initialize()
        {
            attackerGroup = gameContext.GetGroup(
                GameMatcher
                    .AllOf(GameMatcher.Attacker, GameMatcher.AttackTimer, GameMatcher.Attacking, GameMatcher.Target)
                        .NoneOf(GameMatcher.Dead, GameMatcher.BlockAttacking)
            );
        }

        public void Execute()
        {
            var units = attackerGroup.GetEntities();
            foreach (var unit in units)
            {
                var target = unit.target.entity;
                if (target == null || target.isDead)
                    continue;

                unit.attackTimer.value -= GameServices.Time.DeltaTime;
                if (unit.attackTimer.value <= 0)
                {
                    // The next attack waits a full attack time, changed by the attack speed
                    // modifier as the unit animation reads it.
                    float attackTime = unit.attacker.attackTime;
                    if (unit.hasAttackSpeedModifier)
                    {
                        attackTime = attackTime * unit.attackSpeedModifier.multiplier + unit.attackSpeedModifier.add;
                    }
                    unit.attackTimer.value = attackTime;
                    unit.isAttack = true;
                }
            }
        }
    }
}
