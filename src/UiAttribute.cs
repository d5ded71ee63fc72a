/// <summary>
/// Context attribute that assigns components to the generated "Ui" context.
/// </summary>
public sealed class UiAttribute : Entitas.CodeGeneration.Attributes.ContextAttribute {
    public UiAttribute() : base("Ui") { }
}
