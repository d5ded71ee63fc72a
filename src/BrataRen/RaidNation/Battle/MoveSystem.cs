/*
 * Each frame, steers every living, unblocked unit that has a target and a view toward that target
 * until it is within attack range, then stops it and marks it attacking. Speed comes from the
 * movement component, adjusted by any move speed modifier, and the attacker range decides when
 * chasing ends. Moving and attacking flags are set opposite ways in both branches, and the attack
 * timer is held at full while the unit walks.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;

namespace BrataRen.RaidNation.Battle
{
    [Game]
    [Event(true)]
    [Event(true, EventType.Removed)]
    public class MovingComponent : IComponent
    {
        public MovingComponent()
        {
        }
    }

    public class MoveSystem : IInitializeSystem, IExecuteSystem
    {
        GameContext gameContext;
        IGroup<GameEntity> unitGroup;

        public MoveSystem(Contexts contexts)
        {
            gameContext = contexts.game;
        }

        public void Initialize()
        {
            // Units with Dead or BlockMovement are left out, so this system neither moves nor
            // stops them.
            unitGroup = gameContext.GetGroup(
                GameMatcher
                    .AllOf(GameMatcher.Target, GameMatcher.View)
                        .NoneOf(GameMatcher.Dead, GameMatcher.BlockMovement)
            );
        }

        public void Execute()
        {
            var units = unitGroup.GetEntities();
            foreach (var unit in units)
            {
                if (unit.hasTarget)
                {
                    var target = unit.target.entity;
                    if (target != null && target.hasView)
                    {
                        float range = unit.attacker.range;
                        float speed = unit.movement.speed;

                        if (unit.hasMoveSpeedModifier)
                        {
                            // The modifier is linear: a base of 2 with multiplier 0.5 and add 1
                            // gives 0.5 * 2 + 1 = 2.
                            speed = unit.moveSpeedModifier.multiplier * speed + unit.moveSpeedModifier.add;
                        }

                        Vector3 pos = unit.view.controller.gameObject.transform.position;
                        Vector3 tpos = target.view.controller.gameObject.transform.position;

                        // The Vector3 values convert to Vector2 here, so only x and y count toward
                        // range.
                        if (Vector2.Distance(pos, tpos) > range)
                        {
                            float dirX = tpos.x - pos.x;
                            float dirY = tpos.y - pos.y;

                            // While the horizontal gap exceeds 3, vertical motion is dropped so
                            // the unit walks straight across first; a gap of (5, 2) moves along x
                            // only, while a gap of (2, 1) moves diagonally.
                            if (Mathf.Abs(dirX) > 3) dirY = 0;

                            // Normalising and then scaling makes the step length equal speed
                            // whatever the distance to the target.
                            float magnitute = Mathf.Sqrt(dirX * dirX + dirY * dirY);
                            dirX = (dirX / magnitute) * speed;
                            dirY = (dirY / magnitute) * speed;

                            unit.view.controller.MoveTo(dirX, dirY);

                            unit.isAttacking = false;
                            if (!unit.isMoving)
                                unit.isMoving = true;

                            // Holding the timer at the full attack time while walking means the
                            // first strike after arriving waits a whole attack period.
                            unit.attackTimer.value = unit.attacker.attackTime;
                        }
                        else
                        {
                            unit.view.controller.SetVelocity(0, 0);
                            unit.isAttacking = true;
                            unit.isMoving = false;
                        }
                    }
                    else
                    {
                        // When the target is lost or has no view, attacking stops but the moving
                        // flag and velocity are left as they were.
                        unit.isAttacking = false;
                    }
                }
            }
        }
    }

}
