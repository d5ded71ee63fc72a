/*
 * Declares the player-context components and the plain data classes they carry. A field-less
 * unique marker, unique display info, win/loss stats, the hero dictionary and camp placement are
 * each components. CampUnitData pairs the stored fields of a placed unit with its GameEntity.
 * SaveData and SaveUnitData are the Serializable forms.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System;
using System.Collections.Generic;

/// <summary>
/// Unique with no fields, so it works as a flag held by a single entity.
/// </summary>
[Unique]
[Player]
public class PlayerDataComponent : IComponent { }

namespace BrataRen.RaidNation.Player
{
    [Unique]
    [Event(false)]
    [Player]
    public class PlayerInfoComponent : IComponent
    {
        public string displayName;
        public string avatarUrl;
    }
}

[Player]
public class PlayerStatsComponent : IComponent
{
    public PlayerStatsData data;
}

[Event(false)]
[Player]
public class PlayerUnitsComponent : IComponent
{
    /// <summary>
    /// Keyed by string. Changes to this component trigger FullEquipHeroesQuestSystem and
    /// MaxOutQuestTrackerSystem.
    /// </summary>
    public Dictionary<string, HeroData> units;

}

namespace BrataRen.RaidNation.Player
{
    [Event(false)]
    [Player]
    public class CampComponent : IComponent
    {
        public Dictionary<string, CampUnitData> units;
    }

    public class CampUnitData
    {
        public string id;
        public int level;
        public Vector2Simplified position;
        public Dictionary<string, ItemData> equipment;
        /// <summary>
        /// Reference to the game entity for this unit, kept next to the stored fields.
        /// </summary>
        public GameEntity entity;

        public CampUnitData(string id, int level, Vector2Simplified position, Dictionary<string, ItemData> equipment, GameEntity entity)
        {
            this.id = id;
            this.level = level;
            this.position = position;
            this.equipment = equipment;
            this.entity = entity;
        }
    }
}

[Serializable]
public class SaveData
{
    public long timeStamp;
    public PlayerStatsData stats;
    public float keyTime;
}

/// <summary>
/// Same fields as CampUnitData plus unitUid and without the entity reference. The constructor takes
/// position before equipment.
/// </summary>
[Serializable]
public class SaveUnitData
{
    public string unitUid;
    public string id;
    public int level;
    public Dictionary<string, ItemData> equipment;
    public Vector2Simplified position;

    public SaveUnitData(string unitUid, string id, int level, Vector2Simplified position, Dictionary<string, ItemData> equipment)
    {
        this.unitUid = unitUid;
        this.id = id;
        this.level = level; 
        this.equipment = equipment;
        this.position = position;
    }

}

public class PlayerStatsData
{
    public int winCount;
    public int loseCount;
}
