using System.Collections.Generic;
using BrataRen.RaidNation.Services;
using UnityEngine;

namespace BrataRen.RaidNation.Effect
{
    /// <summary>
    /// What several effect systems do to a battle unit: read and set where it stands, block and
    /// unblock its movement and attacks, and put a new unit into the running battle.
    /// </summary>
    public static class EffectUnitHelper
    {
        /// <summary>
        /// Units move through their view's physics body during battle, so the view holds the
        /// current place; the Position component only holds where the unit was put.
        /// </summary>
        public static Vector2 GetPosition(GameEntity unit)
        {
            if (unit.hasView)
                return unit.view.controller.gameObject.transform.position;
            return unit.position.value;
        }

        /// <summary>
        /// Places a unit that has a view by its view, as MoveSystem moves it: the transform is set
        /// in world space (a unit may still hang under its group in the frame the battle starts)
        /// and the body is asked to stay there, so the step MoveSystem asked for from the old
        /// place this frame does not put it back.
        /// </summary>
        public static void SetPosition(GameEntity unit, Vector2 position)
        {
            if (unit.hasView)
            {
                Transform transform = unit.view.controller.gameObject.transform;
                transform.position = new Vector3(position.x, position.y, transform.position.z);
                unit.view.controller.MoveTo(0f, 0f);
            }
            else
            {
                unit.ReplacePosition(position);
            }
        }

        /// <summary>
        /// +1 for allies, who face the enemies on their right, -1 for enemies.
        /// </summary>
        public static float Forward(GameEntity unit)
        {
            return unit.isEnemy ? -1f : 1f;
        }

        public static void BlockMovement(GameEntity unit)
        {
            if (unit.hasBlockMovement)
                unit.ReplaceBlockMovement(unit.blockMovement.count + 1);
            else
                unit.AddBlockMovement(1);

            // MoveSystem skips blocked units, so the unit is stopped here.
            if (unit.hasView)
                unit.view.controller.SetVelocity(0, 0);
            unit.isMoving = false;
        }

        public static void UnblockMovement(GameEntity unit)
        {
            if (!unit.hasBlockMovement) return;
            if (unit.blockMovement.count > 1)
                unit.ReplaceBlockMovement(unit.blockMovement.count - 1);
            else
                unit.RemoveBlockMovement();
        }

        public static void BlockAttacking(GameEntity unit)
        {
            if (unit.hasBlockAttacking)
                unit.ReplaceBlockAttacking(unit.blockAttacking.count + 1);
            else
                unit.AddBlockAttacking(1);
        }

        public static void UnblockAttacking(GameEntity unit)
        {
            if (!unit.hasBlockAttacking) return;
            if (unit.blockAttacking.count > 1)
                unit.ReplaceBlockAttacking(unit.blockAttacking.count - 1);
            else
                unit.RemoveBlockAttacking();
        }

        /// <summary>
        /// Creates a unit on the side of sideEntity and readies it for battle as StartBattleSystem
        /// does for the armies: stats from its config at this level, no items, and its unit
        /// abilities.
        /// </summary>
        public static GameEntity CreateBattleUnit(GameContext gameContext, string id, int level, Vector2 position, GameEntity sideEntity)
        {
            GameEntity unit = GameServices.Entity.CreateUnit(id, level, position);
            unit.isAlly = sideEntity.isAlly;
            unit.isEnemy = sideEntity.isEnemy;

            StatService stat = GameServices.Stat;
            Dictionary<string, ItemData> noItems = null;
            double hp = stat.GetUnitFinalStat(id, level, noItems, StatAttribute.HP);
            float at = (float)stat.GetUnitFinalStat(id, level, noItems, StatAttribute.AT);
            double atk = stat.GetUnitFinalStat(id, level, noItems, StatAttribute.ATK);
            float rng = (float)stat.GetUnitFinalStat(id, level, noItems, StatAttribute.RNG);
            float spd = (float)stat.GetUnitFinalStat(id, level, noItems, StatAttribute.SPD);

            unit.AddTarget(null);
            unit.AddHealth(hp, hp);
            unit.AddAttackTimer(at);
            unit.AddAttacker(atk, at, rng);
            unit.AddMovement(spd);
            unit.isInBattle = true;
            if (Mathf.Abs(spd) < Mathf.Epsilon)
                unit.isStationary = true;

            string[] abilities = ConfigManager.GetConfigEntity(id).unitConfig.abilities;
            if (abilities != null)
            {
                foreach (string abilityId in abilities)
                {
                    gameContext.CreateEntity().AddAddAbilityCmd(unit, abilityId, level, 1);
                }
            }

            return unit;
        }
    }
}
