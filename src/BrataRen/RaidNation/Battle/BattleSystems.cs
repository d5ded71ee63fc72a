/*
 * Groups the battle systems into one Entitas feature, which runs its children in the order they
 * are added. Battle flow systems come first, then combat from targeting through hits, health and
 * gold drops, then the ability and effect features. BattleEndCheckSystem is added last, so its
 * check sees every death and pending spawn effect produced earlier in the same frame.
 */
using BrataRen.RaidNation.Ability;
using BrataRen.RaidNation.Effect;

namespace BrataRen.RaidNation.Battle
{
    public class BattleSystems : Feature
    {
        public BattleSystems(Contexts contexts)
        {
            Add(new AutoBattleSystem(contexts));
            Add(new CompleteBattleSystem(contexts));
            Add(new FindBattleSystem(contexts));
            Add(new LoadBattleSystem(contexts));
            Add(new BrataRen.RaidNation.Battle.Battle.SpeedUpSystem(contexts));
            Add(new MoveToAreaSystem(contexts));
            Add(new StartBattleSystem(contexts));

            Add(new TargetingSystem(contexts));
            Add(new MoveSystem(contexts));
            Add(new AttackSystem(contexts));
            Add(new MeleeAttackSystem(contexts));
            Add(new RangedAttackSystem(contexts));
            Add(new ProjectileSystem(contexts));
            Add(new PiercingProjectileSystem(contexts));
            Add(new MultiTargetProjectileSystem(contexts));
            Add(new HitSystem(contexts));
            Add(new HealthSystem(contexts));
            Add(new DropGoldSystem(contexts));
            Add(new CollectDroppedGoldSystem(contexts));

            Add(new AbilitySystems(contexts));

            Add(new EffectSystems(contexts));
            
            Add(new BattleEndCheckSystem(contexts));
        }
    }
}
