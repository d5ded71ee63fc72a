using UnityEngine;

/// <summary>
/// Sprites by name, loaded from Resources under "Sprites/".
/// </summary>
public static class SpriteManager
{
    private const string SPRITE_FOLDER = "Sprites/";

    public static Sprite GetSprite(string name)
    {
        return Resources.Load<Sprite>(SPRITE_FOLDER + name);
    }
}
