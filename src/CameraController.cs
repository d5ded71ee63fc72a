/*
 * Makes this object follow an entity: after Init subscribes it, each position change sets the
 * world position.
 */
using UnityEngine;

public class CameraController : MonoBehaviour, IPositionListener
{
    public void Init(GameEntity entity)
    {
        entity.AddPositionListener(this);
    }

    public void OnPosition(GameEntity entity, Vector3 value)
    {
        this.transform.position = value;
    }

}
