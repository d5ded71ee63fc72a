/*
 * Declares three Entitas components, and each one holds a list of listener objects of its own
 * interface type.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate(false)]
public sealed class PositionListenerComponent : IComponent {
    /// <summary>
    /// A list lets several listeners sit on one entity.
    /// </summary>
    public System.Collections.Generic.List<IPositionListener> value;
}

[DontGenerate(false)]
public sealed class RotationListenerComponent : IComponent {
    public System.Collections.Generic.List<IRotationListener> value;
}

[DontGenerate(false)]
public sealed class ScaleListenerComponent : IComponent {
    public System.Collections.Generic.List<IScaleListener> value;
}
