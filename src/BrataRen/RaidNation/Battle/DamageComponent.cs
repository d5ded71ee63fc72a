/*
 * Damage queued on a target this frame as (attacker, amount) pairs: HitSystem appends to it, and
 * HealthSystem drains and removes it.
 */
using System;
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace BrataRen.RaidNation.Battle
{
    [Game, Event(EventTarget.Self)]
    public class DamageComponent : IComponent
    {
        public List<Tuple<GameEntity, double>> list;
    }
}
