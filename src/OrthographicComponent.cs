/*
 * Inputs to the camera size formula: base size, zoom factor and aspect multiplier.
 */
using Entitas;

[Game]
public class OrthographicComponent : IComponent
{
    public float size;
    public float zoom;
    public float multiplier;
}
