/*
 * Registers startup configuration for named services through the fluent ContextBuilder, in two
 * separate builder chains. The first fills the AnalyticsService context (environment, app id and
 * Adjust tokens) and the AudioService context (clip paths, per-group delay offsets and clip
 * groups); the second fills the GDPRClientService context. Each BeginContext is closed by
 * EndContext before the next begins.
 */
using BrataRen.Framework.Context;
using BrataRen.Framework.Core;
using System.Collections.Generic;

public static class ContextInitializer
{
    /// <summary>
    /// Public, so other code can read the same id that is passed to AnalyticsService below.
    /// </summary>
    public const string APP_ID = "APP_ID_PLACEHOLDER";

    /// <summary>
    /// Private, so the Initialize call below is their only reader.
    /// </summary>
    private const string ADJUST_KEY = "ADJUST_APP_TOKEN_PLACEHOLDER";
    private const string GDPR_SECRET = "GDPR_SECRET_PLACEHOLDER";
    
    public static void Initialize()
    {
        // The audio_data_list keys match each value of Constants.Audio, mapping for instance "hit"
        // to "Audio/hitsound". audio_group_list bundles clips under the Constants.AudioGroup
        // names, such as "dying" with eleven clips. audio_delay_offset_dictionary holds float
        // offsets keyed by both group names and single clip names, for example "dying" at 0.68 and
        // "collect_gold" at 0.5.
        ContextBuilder.Create()
            .BeginContext("AnalyticsService")
                .PutData("Environment", GGEnvironment.PRODUCTION)
                .PutData("ApplicationId", APP_ID)
                .PutData("AdjustAppToken", ADJUST_KEY)
                .PutData("AdjustAttributionEventToken", "")
                .PutData("AdjustRevenueEventToken", "")
                .PutData("AdjustCustomEventTokenMap", new Dictionary<string, string>())
            .EndContext()
            .BeginContext("AudioService")
            .PutData("audio_data_list", new Dictionary<string, string> {
                { "background_music", "Audio/BackgroundMusic" },
                { "battle_music", "Audio/BattleMusic" },
                { "arena_upgrade", "Audio/ArenaUpgrade" },
                { "attack_melee", "Audio/AttackMelee" },
                { "attack_melee2", "Audio/AttackMelee2" },
                { "attack_range", "Audio/AttackRange" },
                { "attack_range2", "Audio/AttackRange2" },
                { "buy_farm", "Audio/BuyFarm" },
                { "buy_hero", "Audio/BuyHero" },
                { "collect_gold", "Audio/CollectGold" },
                { "collect_meat", "Audio/CollectMeat" },
                { "dying1", "Audio/Dying1" },
                { "dying2", "Audio/Dying2" },
                { "dying3", "Audio/Dying3" },
                { "dying4", "Audio/Dying4" },
                { "dying5", "Audio/Dying5" },
                { "dying6", "Audio/Dying6" },
                { "dying7", "Audio/Dying7" },
                { "dying8", "Audio/Dying8" },
                { "dying9", "Audio/Dying9" },
                { "dying10", "Audio/Dying10" },
                { "dying11", "Audio/Dying11" },
                { "farm_upgrade", "Audio/FarmUpgrade" },
                { "inactive_ui_button", "Audio/InactiveUIButton" },
                { "level_up", "Audio/LevelUp" },
                { "lose", "Audio/Loose" },
                { "merge1", "Audio/Merge1" },
                { "place_unit", "Audio/PlaceUnit" },
                { "remove_unit", "Audio/RemoveUnit" },
                { "tap", "Audio/Tap" },
                { "upgrade_unit", "Audio/UpgradeUnit" },
                { "walking", "Audio/Walking" },
                { "win", "Audio/Win" },
                { "hit", "Audio/hitsound" },
                { "swipe_to_battle", "Audio/swipetobattle" },
                { "tower_dying", "Audio/towerdying" }
                })
            .PutData("audio_delay_offset_dictionary", new Dictionary<string, float>
            {
                { "dying", 0.68f },
                { "range_attack", 0.4f },
                { "melee_attack", 0.8f },
                { "hit", 0.5f },
                { "collect_gold", 0.5f }
            })
            .PutData("audio_group_list", new Dictionary<string, List<string>>
            {
                { "dying", new List<string> { "dying1", "dying2", "dying3", "dying4", "dying5", "dying6", "dying7", "dying8", "dying9", "dying10", "dying11" }},
                { "range_attack", new List<string> { "attack_range", "attack_range2" } },
                { "melee_attack", new List<string> { "attack_melee", "attack_melee2" } }
            })
            .EndContext();
        // A fresh builder holds only the GDPR client settings: consent approval skip set to true,
        // the hash secret, and a rollback time scale value of 1.
        ContextBuilder.Create()
            .BeginContext("GDPRClientService")
                .PutData("GDPRSkipConsentApproval", true)
                .PutData("HashSecretCode", GDPR_SECRET)
                .PutData("RollbackTimeScaleValue", 1f)
            .EndContext();
    }
}
