/*
 * Request to spawn a chest of a given type at a given position, including whether it was dropped.
 */
using Entitas;
using UnityEngine;

[Game]
public class CreateChestComponent : IComponent
{
    public string type;
    public Vector2 position;
    public bool isDropped;
}
