/*
 * Declares the attribute that assigns types to the Entitas context named "Game".
 */
using Entitas.CodeGeneration.Attributes;

public sealed class GameAttribute : ContextAttribute {
    public GameAttribute() : base("Game") {
    }
}
