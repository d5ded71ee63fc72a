/*
 * Keeps an edge collider shaped as a closed rectangle centred on the object, rebuilding it
 * whenever the entity's area size changes.
 */
using BrataRen.Prototype;
using UnityEngine;

public class AreaViewController : BaseViewController, IAreaListener
{
    [SerializeField ] EdgeCollider2D edgeCollider2D = null;

	public override void RegisterListeners(GameEntity e)
	{
		base.RegisterListeners(e);
		e.AddAreaListener(this);
        
	}

    public void OnArea(GameEntity entity, Vector2 size)
    {
        // A size of (4, 2) gives corners from (-2, -1) to (2, 1).
        edgeCollider2D.points = GetBoundPositions( -size/2, size/2);
    }

    Vector2[] GetBoundPositions(Vector2 min, Vector2 max)
    {
        // The fifth point repeats the first so the edge chain closes the rectangle.
        var points = new Vector2[5];
        points[0] = min;
        points[1] = new Vector2(max.x, min.y);
        points[2] = max;
        points[3] = new Vector2(min.x, max.y);
        points[4] = min;

        return points;
    }
}
