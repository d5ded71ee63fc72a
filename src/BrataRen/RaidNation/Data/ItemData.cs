using System;

/// <summary>
/// An owned item; xp counts towards its next level, inUse is set while a hero has it equipped.
/// </summary>
[Serializable]
public class ItemData
{
    public string id;
    public int level;
    public float xp;
    public bool inUse;
}
