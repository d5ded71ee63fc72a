/*
 * Returns the game entities whose chest type equals the given string, through the index registered
 * as "Chest".
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

public static class ContextsExtensions {

    public static System.Collections.Generic.HashSet<GameEntity> GetEntitiesWithChest(this GameContext context, string type) {
        return ((Entitas.EntityIndex<GameEntity, string>)context.GetEntityIndex("Chest")).GetEntities(type);
    }
}
