/*
 * Declares the attribute that assigns types to the Entitas context named "Input".
 */
using Entitas.CodeGeneration.Attributes;

public sealed class InputAttribute : ContextAttribute {
    public InputAttribute() : base("Input") {
    }
}
