/// <summary>
/// Tags components for the Effect context; the name matches the one EffectContext registers.
/// </summary>
public sealed class EffectAttribute : Entitas.CodeGeneration.Attributes.ContextAttribute {
    public EffectAttribute() : base("Effect") { }
}
