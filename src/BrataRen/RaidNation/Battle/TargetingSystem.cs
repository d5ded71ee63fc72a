/*
 * Each frame, points every living in-battle unit at the nearest living in-battle unit of the other
 * side. Allies are targeted against enemies first, then enemies against allies, using distances
 * between view positions. A unit with no view, or with no opponent that has a view, gets a null
 * target.
 */
using Entitas;
using UnityEngine;

namespace BrataRen.RaidNation.Battle
{
    [Game]
    public class TargetComponent : IComponent
    {
        /// <summary>
        /// Null when the unit has nothing to chase.
        /// </summary>
        public GameEntity entity;
    }

    public class TargetingSystem : IInitializeSystem, IExecuteSystem
    {
        GameContext gameContext;

        IGroup<GameEntity> allyGroup;
        IGroup<GameEntity> enemyGroup;

        public TargetingSystem(Contexts contexts)
        {
            gameContext = contexts.game;
        }

        public void Initialize()
        {
            allyGroup = gameContext.GetGroup(
                GameMatcher
                    .AllOf(GameMatcher.Unit, GameMatcher.Ally, GameMatcher.InBattle)
                        .NoneOf(GameMatcher.Dead)
            );

            enemyGroup = gameContext.GetGroup(
                GameMatcher
                    .AllOf(GameMatcher.Unit, GameMatcher.Enemy, GameMatcher.InBattle)
                        .NoneOf(GameMatcher.Dead)
            );
        }

        public void Execute()
        {
            var enemyUnits = enemyGroup.GetEntities();
            var allyUnits = allyGroup.GetEntities();

            Target(allyUnits, enemyUnits);
            Target(enemyUnits, allyUnits);
        }

        void Target(GameEntity[] units, GameEntity[] otherUnits)
        {
            foreach (var unit in units)
            {
                if (unit.target.entity != null)
                {
                    if (unit.target.entity.isDead)
                    {
                        // A dead target is cleared in place, without a replace, before the new
                        // pick.
                        unit.target.entity = null;
                    }
                }
                GameEntity target = GetClosestEnemy(unit, otherUnits);
                // Replacing only on change avoids re-setting the component every frame.
                if (unit.target.entity != target)
                {
                    unit.ReplaceTarget(target);
                }
            }
        }

        GameEntity GetClosestEnemy(GameEntity unit, GameEntity[] otherUnits)
        {
            if (!unit.hasView) return null;

            Vector3 position = unit.view.controller.position;

            float min = float.MaxValue;
            GameEntity entity = null;
            foreach (var otherUnit in otherUnits)
            {
                if (!otherUnit.hasView)
                    continue;

                Vector3 otherPosition = otherUnit.view.controller.position;

                // Squared distance ranks units the same as distance without a square root, and on
                // a tie the first unit found is kept.
                float distance = (position - otherPosition).sqrMagnitude;
                if (distance < min)
                {
                    min = distance;
                    entity = otherUnit;
                }
            }

            return entity;
        }
    }


}
