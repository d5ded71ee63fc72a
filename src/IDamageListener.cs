/* Generated code. Do not modify! */

using System;
using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

public interface IDamageListener
{
    /// <summary>
    /// Receives the Damage values as of the event system run.
    /// </summary>
    void OnDamage(GameEntity entity, List<Tuple<GameEntity, double>> list);
}
