using System;
using System.Collections.Generic;

/// <summary>
/// An owned hero; equipment maps item uids to the items it wears.
/// </summary>
[Serializable]
public class HeroData
{
    public string id;
    public int level;
    public Dictionary<string, ItemData> equipment;
}
