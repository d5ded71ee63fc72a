/*
 * World-space origin and minimum and maximum edges of the camera view.
 */
using Entitas;

[Game]
public class CameraBoundsComponent : IComponent
{
    public float originX;
    public float originY;
    public float minX;
    public float minY;
    public float maxX;
    public float maxY;
}
