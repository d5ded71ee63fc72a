/*
 * Central constant store for the game, split into nested static classes by subsystem: battle
 * layout and timing, input, building slots, TextMeshPro sprite tags, analytics names, audio and
 * audio group keys, server settings, config and storage keys, events, prefab and resource paths,
 * quests and player-facing text. Most entries are string identifiers that other code compares or
 * looks up, so each value must match the key used elsewhere, for instance the audio keys
 * registered in ContextInitializer. Values marked const are baked into callers at compile time,
 * while static fields are set when their nested class is first initialised.
 */
using System;
using UnityEngine;

/// <summary>
/// Holds all the constants in the game
/// </summary>
public static class Constants
{
    /// <summary>
    /// Mixes const, static readonly and plain static fields; the plain static ones, such as the
    /// cloud positions and area rectangles, can be reassigned at runtime and every reader then sees
    /// the new value.
    /// </summary>
    public static class Game
    {
        /// <summary>
        /// The minimum value of the drag swipe in order for it to be considered as swipe action.
        /// </summary>
        public const float SWIPE_THRESHOLD = -4f;

        /// <summary>
        /// The minimum speed of the drag swipe in order for it to be considered as swipe action.
        /// </summary>
        public const float SWIPE_SPEED_THRESHOLD = -1.5f;

        /// <summary>
        /// The size of the game references to calcualte the UI sizing. Unity recommends 1920x1080 to be the best resolution.
        /// </summary>
        public static readonly Vector2 REFERENCE_RESOLUTION = new Vector2(1920f, 1080f);

        /// <summary>
        /// The maximum number of items that can be equipped on a unit/hero.
        /// </summary>
        public const int MAX_EQUIPMENT_SLOT = 3;

        /// <summary>
        /// Each column of battle area can hold a max of 5 units
        /// </summary>
        public const int MAX_UNITS_PER_COLUMN = 5;

        /// <summary>
        /// The spacing between the units in a column is 0
        /// </summary>
        public const float UNITS_SPACING = 0f;

        /// <summary>
        /// The size of the unit prefab is 0.4f(x0.4)
        /// </summary>
        public const float UNITS_UNIT_SIZE = 0.4f;

        /// <summary>
        /// The area where the units reside in a battle has a thickness of 0.25f of units.
        /// </summary>
        public const float UNITS_BORDER_SIZE = 0.25f;

        /// <summary>
        /// Cloud fight position
        /// </summary>
        public static Vector3 CLOUD_FIGHT_POS = new Vector3(-10f, 0f, -10f);

        /// <summary>
        /// Cloud camp position
        /// </summary>
        public static Vector3 CLOUD_CAMP_POS = new Vector3(20f, 0f, -10f);

        /// <summary>
        /// Unit damage flash time when  unit suffers damage
        /// </summary>
        public const float UNIT_DAMAGE_FLASH_TIME = 0.2f;

        /// <summary>
        /// Start position of chest area
        /// </summary>
        public static Vector2 CHEST_AREA_ORIGIN = new Vector2(-5f, -3.85f);

        /// <summary>
        /// Size of chest area
        /// </summary>
        public static Vector2 CHEST_AREA_SIZE = new Vector2(7f, 2.3f);

        /// <summary>
        /// Start position of camp area
        /// </summary>
        public static Vector2 CAMP_AREA_ORIGIN = new Vector2(4.8f, -1f);

        /// <summary>
        /// Size of camp area
        /// </summary>
        public static Vector2 CAMP_AREA_SIZE = new Vector2(7.5f, 7f);

        /// <summary>
        /// Start position of battle area
        /// </summary>
        public static Vector2 BATTLE_AREA_ORIGIN = new Vector2(8.5f, -1f);

        /// <summary>
        /// Size of battle area
        /// </summary>
        public static Vector2 BATTLE_AREA_SIZE = new Vector2(15f, 7f);

        /// <summary>
        /// These timing values are plain static floats rather than const, so any code can overwrite
        /// them while the game runs.
        /// </summary>
        public static float AUTO_BATTLE_NEXT_DURATION = 3f;
        public static float CHEST_SHAKE_TIME = 3f;
        public static float AUTO_BATTLE_SHAKE_TIME = 3f;
        public static float UI_ANIMATION_TIME = 0.5f;
        public static float BATTLE_KEY_TIME = 1200f;
        
        /// <summary>
        /// How many boxes player gets when collected battle time
        /// </summary>
        public static int BATTLE_KEY_MULTIPLIER = 10;
        /// <summary>
        /// Five entries of eight hex digits each, read by rarity index 0 to 4; an index of 5 or
        /// more throws IndexOutOfRangeException. readonly fixes only the array reference, so its
        /// elements can still be replaced.
        /// </summary>
        public static readonly string[] RARITY_COLORS = { "ecececff", "7dff7dff", "29adffff", "9b20ffff", "ffef3cff" };
        /// <summary>
        /// Guid.NewGuid runs once when the class is initialised, so each launch gets fresh values
        /// that are not stable across runs, and the two ids differ from each other.
        /// </summary>
        public static readonly string UNIT1_UID = Guid.NewGuid().ToString();
        public static readonly string UNIT2_UID = Guid.NewGuid().ToString();

        /// <summary>
        /// Before user upgrade to higher arena, number of projectile targets
        /// </summary>
        public const int MULTI_TARGET_PROJECTILE_AMOUNT = 3;

        /// <summary>
        /// Chance of a chest being an enemy.
        /// </summary>
        public const float CHEST_ENEMY_CHANCE = 0.08f;

        /// <summary>
        /// Maximum limit of chests
        /// </summary>
        public const int CHEST_LIMIT = 20;
    }

    /// <summary>
    /// MAX_ZOOM is a plain static float, so it can be changed at runtime, unlike the const values.
    /// </summary>
    public static class Input
    {
        public static float MAX_ZOOM = 1.0f;
    }

    public static class Building
    {
        /// <summary>
        /// Seven fixed slots, indexes 0 to 6: two at y = 3 and five at y = -0.7, stepping down in x
        /// by about 1.6 each (-1.55, -3.15, -4.75, -6.4, -8). readonly does not stop an element
        /// from being overwritten.
        /// </summary>
        public static readonly Vector2[] BUILDING_POSITIONS = new Vector2[]
        {
                new Vector2(-7.8f, 3f),
                new Vector2(-5.4f, 3f),
                new Vector2(-1.55f, -0.7f),
                new Vector2(-3.15f, -0.7f),
                new Vector2(-4.75f, -0.7f),
                new Vector2(-6.4f, -0.7f),
                new Vector2(-8f, -0.7f)
        };
        /// <summary>
        /// String identifiers for building kinds, compared as exact lowercase text.
        /// </summary>
        public const string SUMMONER = "summoner";
        public const string BARRACK = "barrack";
    }

    /// <summary>
    /// TMP rich text sprite keys for Sprite Asset Resource
    /// </summary>
    public static class TMPSprites
    {
        /// <summary>
        /// Opening and closing parts of a TextMeshPro sprite tag; concatenating const strings
        /// happens at compile time, so the tags below are themselves const.
        /// </summary>
        private const string RICH_TEXT_S = "<sprite name=\"";
        private const string RICH_TEXT_E = "\">";

        /// <summary>
        /// Expands to &lt;sprite name="gold"&gt;, and likewise meat and elixir.
        /// </summary>
        public const string GOLD = RICH_TEXT_S + "gold" + RICH_TEXT_E;
        public const string MEAT = RICH_TEXT_S + "meat" + RICH_TEXT_E;
        public const string ELIXIR = RICH_TEXT_S + "elixir" + RICH_TEXT_E;

        /// <summary>
        /// Builds the same tag at runtime for any key, so GetString("meat") equals MEAT; a null key
        /// concatenates as empty text.
        /// </summary>
        public static string GetString(string key)
        {
            return RICH_TEXT_S + key + RICH_TEXT_E;
        }
    }

    /// <summary>
    /// Event and parameter names for analytics. The currency names equal the Currencies values for
    /// elixir, gold, trophy and meat, but BATTLE_TOKEN is "battle_token" while Currencies uses
    /// "auto_battle_token", so the two are not interchangeable.
    /// </summary>
    public static class Analytics
    {
        //Screen
        public const string LEADERBOARD = "leaderboard";

        //Quest
        public const string QUEST = "quest";

        //Merge
        public const string ITEM_EQUIP = "item_equip";
        public const string ITEM_UPGRADE = "item_upgrade";

        //UI
        public const string UI = "ui";
        public const string TYPE = "type";
        public const string SCREEN = "screen";

        //Time
        public const string MS_TIMESTAMP = "ms_timestamp";

        //Economy
        public const string ECON_SPEND = "econ_spend";

        //Battle
        public const string BATTLE_START = "battle_start";
        public const string BATTLE_END = "battle_end";

        public const string UPDATE = "update";
        public const string MERGE = "merge";

        //Currencies
        public const string ELIXIR = "elixir";
        public const string GOLD = "gold";
        public const string TROPHY = "trophy";
        public const string MEAT = "meat";
        public const string BATTLE_TOKEN = "battle_token";
        public const string XP = "xp";
    }

    /// <summary>
    /// Every value here is a key in ContextInitializer's audio_data_list, which maps it to a clip
    /// path; a new constant has a path only if that dictionary gets a matching entry.
    /// </summary>
    public static class Audio
    {
        public const string BACKGROUND_MUSIC = "background_music";
        public const string BATTLE_MUSIC = "battle_music";
        public const string ARENA_UPGRADE = "arena_upgrade";
        public const string ATTACK_MELEE = "attack_melee";
        public const string ATTACK_MELEE2 = "attack_melee2";
        public const string ATTACK_RANGE = "attack_range";
        public const string ATTACK_RANGE2 = "attack_range2";
        public const string BUY_FARM = "buy_farm";
        public const string BUY_HERO = "buy_hero";
        public const string COLLECT_GOLD = "collect_gold";
        public const string COLLECT_MEAT = "collect_meat";
        /// <summary>
        /// The eleven dying clips can be played one by one and are also listed together under the
        /// "dying" group.
        /// </summary>
        public const string DYING1 = "dying1";
        public const string DYING2 = "dying2";
        public const string DYING3 = "dying3";
        public const string DYING4 = "dying4";
        public const string DYING5 = "dying5";
        public const string DYING6 = "dying6";
        public const string DYING7 = "dying7";
        public const string DYING8 = "dying8";
        public const string DYING9 = "dying9";
        public const string DYING10 = "dying10";
        public const string DYING11 = "dying11";
        public const string FARM_UPGRADE = "farm_upgrade";
        public const string INACTIVE_UI_BUTTON = "inactive_ui_button";
        public const string LEVEL_UP = "level_up";
        /// <summary>
        /// The value is "lose", which audio_data_list maps to the path "Audio/Loose".
        /// </summary>
        public const string LOOSE = "lose";
        public const string MERGE1 = "merge1";
        public const string PLACE_UNIT = "place_unit";
        public const string REMOVE_UNIT = "remove_unit";
        public const string TAP = "tap";
        public const string UPGRADE_UNIT = "upgrade_unit";
        public const string WALKING = "walking";
        public const string WIN = "win";

        public const string HIT = "hit";

        public const string TOWER_DYING = "tower_dying";
        public const string SWIPE_TO_BATTLE = "swipe_to_battle";
    }

    /// <summary>
    /// These values are keys of audio_group_list and also of audio_delay_offset_dictionary in
    /// ContextInitializer.
    /// </summary>
    public static class AudioGroup
    {
        public const string DYING = "dying";
        public const string MELEE_ATTACK = "melee_attack";
        public const string RANGE_ATTACK = "range_attack";
    }

    /// <summary>
    /// Server connection settings; port 443 goes together with SERVER_SECURE set to true, the
    /// standard port for TLS traffic.
    /// </summary>
    public static class Backend
    {
        public const string SERVER_IP = "game-server.example";
        public const int SERVER_PORT = 443;
        public const string SERVER_KEY = "SERVER_KEY_PLACEHOLDER";
        public const bool SERVER_SECURE = true;

        /// <summary>
        /// RPC ids of the game's server.
        /// </summary>
        public const string RPC_GET_PLAYER_DATA = "get_player_data";
        /// <summary>
        /// Remote procedure names; each string must match the name registered on the server.
        /// </summary>
        public const string RPC_INIT_PLAYER_DATA = "init_player_data";
        public const string RPC_SYNC = "sync";
        public const string RPC_FIND_MATCH = "find_match";
        public const string RPC_GET_LEADERBOARD = "get_leaderboard";
    }

    /// <summary>
    /// Chest size identifiers, all ending in "_chest".
    /// </summary>
    public static class Chest
    {
        public const string SMALL = "small_chest";
        public const string MEDIUM = "medium_chest";
        public const string BIG = "big_chest";
    }

    /// <summary>
    /// LEVEL_DATA is "leveling_data", a different string from the resource path
    /// ResourceKey.LEVELING_DATA; ACADEMY_LEVEL_DATA uses PascalCase, unlike its neighbours.
    /// </summary>
    public static class ConfigKey
    {
        public const string TREASURE = "treasure";
        public const string PROFILE_IMAGES = "profile_images";
        public const string FARM = "farm";
        public const string LEVEL_DATA = "leveling_data";
        public const string REWARDS_DATA = "rewards";
        public const string ACADEMY_LEVEL_DATA = "AcademyLevelData";
    }

    /// <summary>
    /// Currency names; they repeat several Analytics values exactly.
    /// </summary>
    public static class Currencies
    {
        public const string ELIXIR = "elixir";
        public const string GOLD = "gold";
        public const string TROPHY = "trophy";
        public const string HERO_CURRENCY = "hero_currency";
        public const string AUTO_BATTLE_TOKEN = "auto_battle_token";
        public const string MEAT = "meat";
        public const string TREASURE = "treasure";
        /// <summary>
        /// The float literal 30f widens to the double 30.0 with no loss.
        /// </summary>
        public const double MAX_BATTLE_TOKEN = 30f;
    }

    /// <summary>
    /// Keys for stored data.
    /// </summary>
    public static class DBKeys
    {
        public const string GAME_INDEX = "game_index";
        public const string DISCOVER_UNIT_KEY = "discover";
        public const string STATS_GROUP_KEY = "stats_group";
        public const string MAX_ARENA_REACH = "max_arena_reach";
        public const string SAVE_DATA = "savedata";
    }

    /// <summary>
    /// Event names, with on and off pairs for sound, music and x2.
    /// </summary>
    public static class Event
    {
        public const string UNIT = "unit";
        public const string CLOSE = "close";
        public const string PLAY = "play";
        public const string SOUND_ON = "sound_on";
        public const string SOUND_OFF = "sound_off";
        public const string X2_ON = "x2_on";
        public const string X2_OFF = "x2_off";
        public const string MUSIC_ON = "music_on";
        public const string MUSIC_OFF = "music_off";
        public const string FINISHED = "finished";
        public const string COLLECT = "collect";
    }

    /// <summary>
    /// TARGET__ names identify destinations, while GOLD, MEAT and XP identify the image kinds.
    /// </summary>
    public static class FloatingImages
    {
        public const string TARGET__TOP_GOLD_UI = "topgoldui";
        public const string TARGET__TOP_XP_UI = "topxpbar";
        public const string TARGET__BARRACKS = "barracks";

        public const string GOLD = "gold";
        public const string MEAT = "meat";
        public const string XP = "xp";
    }

    /// <summary>
    /// NPC identifiers.
    /// </summary>
    public static class NPCs
    {
        public const string FIRST_MATCH = "first_match";
        public const string CHEST = "chest";
    }

    public static class Prefab
    {
        /// <summary>
        /// Both folder prefixes end in a slash so that plain concatenation yields full paths; CHEST
        /// also ends in a slash, so it is a folder prefix that a name is appended to.
        /// </summary>
        private const string VFX_FOLDER = "Prefabs/VFX/";
        private const string PREFAB_FOLDER = "Prefabs/";
        public const string CHEST = PREFAB_FOLDER + "Chest/";
        public const string BOX_OPEN_PARTICLE = PREFAB_FOLDER + "FX/BoxOpenFX";
        public const string UNIT_BASE = PREFAB_FOLDER + "Units/UnitBase";
        public const string UNIT_GROUP = PREFAB_FOLDER + "Units/UnitGroup";
        public const string BACKGROUND_BASE = PREFAB_FOLDER + "BackgroundBase";
        public const string CLOUDS = PREFAB_FOLDER + "Clouds";
        public const string AREA = PREFAB_FOLDER + "Area";
        /// <summary>
        /// Concatenates to "Prefabs/VFX/MergeParticle".
        /// </summary>
        public const string MERGE_PARTICLE = PREFAB_FOLDER + "VFX" + "/MergeParticle";
        public const string BUILDING_BASE = PREFAB_FOLDER + "Buildings/BuildingBase";
        public const string BUILDING_TILE = PREFAB_FOLDER + "Buildings/BuildingTile";
        public const string COIN_COLLECT_PARTICLE = PREFAB_FOLDER + "VFX/UiCoinParticle_Collect";
        public const string MEAT_COLLECT_PARTICLE = PREFAB_FOLDER + "VFX/UiMeatParticle_Collect";
        public const string MEAT_OBJECT = PREFAB_FOLDER + "Meat";
    }

    /// <summary>
    /// camelCase values such as "collectMeat" differ from QuestType.COLLECT_MEAT ("collect_meat"),
    /// so the two sets cannot stand in for each other.
    /// </summary>
    public static class QuestCollectType
    {
        public const string MEAT = "collectMeat";
        public const string GOLD = "collectGold";
    }

    /// <summary>
    /// Quest type identifiers, all snake_case.
    /// </summary>
    public static class QuestType
    {
        public const string PLAY_BATTLE = "play_battle";
        public const string WIN_BATTLE = "win_battle";
        public const string UPGRADE_ITEM = "upgrade_item";
        public const string KILL_UNIT = "kill_unit";
        public const string UPGRADE_HERO = "upgrade_hero";
        public const string COLLECT_MEAT = "collect_meat";
        public const string COLLECT_GOLD = "collect_gold";
        public const string COLLECT_TROPHY = "collect_trophy";
        public const string REACH_MEAT = "reach_meat";
        public const string REACH_GOLD = "reach_gold";
        public const string REACH_TROPHY = "reach_trophy";
        public const string UNLOCK_HERO = "unlock_hero";
        public const string REACH_ARENA = "reach_arena";
        public const string NUM_FULL_EQUIPPED_HEROES = "num_full_equipped_heroes";
        public const string MAX_OUT_HERO = "max_out_hero";
    }

    /// <summary>
    /// DATA_FOLDER prefixes every entry: NPC_FOLDER ends with a slash for appending a file name,
    /// while the rest are complete paths such as "Data/HeroesData".
    /// </summary>
    public static class ResourceKey
    {
        private const string DATA_FOLDER = "Data/";
        public const string NPC_FOLDER = DATA_FOLDER + "NPC/";
        public const string HEROES_DATA = DATA_FOLDER + "HeroesData";
        public const string ENEMY_SPAWN_DATA = DATA_FOLDER + "EnemySpawnData";
        public const string CHEST_DATA = DATA_FOLDER + "ChestsData";
        public const string LEVELING_DATA = DATA_FOLDER + "LevelingData";
        public const string REWARDS_DATA = DATA_FOLDER + "RewardsPerGame";
        public const string ARENA_DATA = DATA_FOLDER + "ArenaData";
        public const string TREASURE_DATA = DATA_FOLDER + "TreasureData";
        public const string ABILITY_DATA = DATA_FOLDER + "AbilityData";
        public const string ACADEMY_DATA = DATA_FOLDER + "AcademyData";
        public const string BUILDING_DATA = DATA_FOLDER + "BuildingData";
        public const string ITEM_DATA = DATA_FOLDER + "ItemsData";
        public const string QUEST_DATA = DATA_FOLDER + "QuestsData";
        public const string PROFILE_IMAGE_DATA = DATA_FOLDER + "ProfileImageData";
        public const string ITEM_ABILITIES_DATA = DATA_FOLDER + "ItemAbilitiesData";
    }

    /// <summary>
    /// Player-facing English strings.
    /// </summary>
    public static class Texts
    {
        public const string ARMY_SIZE_TOOLTIP = "Your army's size - reach new arenas to be able to deploy more units!";
        public const string CHEST = "Chest";
        public const string GOLD = "Gold";
        public const string HERO_STONE = "Summoning Stones";
        public const string ELIXIR = "Elixir";
        public const string LEVEL = "Current user level";
    }
}
