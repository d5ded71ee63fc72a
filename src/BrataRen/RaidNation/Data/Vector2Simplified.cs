using System;
using UnityEngine;

/// <summary>
/// A position saved as just {x, y}; converts to and from Vector2, and from Vector3 (z dropped).
/// </summary>
[Serializable]
public struct Vector2Simplified
{
    public float x;
    public float y;

    public Vector2Simplified(float x, float y)
    {
        this.x = x;
        this.y = y;
    }

    public static implicit operator Vector2(Vector2Simplified value)
    {
        return new Vector2(value.x, value.y);
    }

    public static implicit operator Vector2Simplified(Vector2 value)
    {
        return new Vector2Simplified(value.x, value.y);
    }

    public static implicit operator Vector2Simplified(Vector3 value)
    {
        return new Vector2Simplified(value.x, value.y);
    }
}
