/// <summary>
/// Tags components for the Player context; the name matches the one PlayerContext registers.
/// </summary>
public sealed class PlayerAttribute : Entitas.CodeGeneration.Attributes.ContextAttribute {
    public PlayerAttribute() : base("Player") { }
}
