/*
 * Each public method puts its arguments into a new string dictionary under fixed keys. It then
 * calls Send, which adds the millisecond timestamp and passes the name and dictionary to
 * AppServices.Analytics.TrackEvent. Every value is turned into text before sending. The float
 * duration is written with the invariant culture. The ints use plain ToString. Because each call
 * builds its own dictionary, Send can write the timestamp into it without touching anything the
 * caller holds.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// Builds the game's analytics events and hands them to AppServices.Analytics. Every event also
/// carries the time it was sent, in milliseconds since the epoch.
/// </summary>
public static class AnalyticsUtils
{
    public static void SendUIEvent(string action, string screen)
    {
        // Some keys come from Constants.Analytics and others are literals. Events that share TYPE
        // or BATTLE_TOKEN use the same key name.
        Send(Constants.Analytics.UI, new Dictionary<string, string>
        {
            [Constants.Analytics.TYPE] = action,
            [Constants.Analytics.SCREEN] = screen,
        });
    }

    public static void SendMergeEvent(string mergeId)
    {
        Send(Constants.Analytics.MERGE, new Dictionary<string, string> { ["merge_id"] = mergeId });
    }

    public static void SendBattleStartEvent(string opponentName, string allyArmy, string opponentArmy)
    {
        Send(Constants.Analytics.BATTLE_START, new Dictionary<string, string>
        {
            ["opponent_name"] = opponentName,
            ["user_army"] = allyArmy,
            ["opponent_army"] = opponentArmy,
        });
    }

    /// <summary>
    /// The BATTLE_TOKEN entry comes from the int token and is written with plain ToString.
    /// </summary>
    public static void SendBattleEndEvent(string opponentName, string userArmy, string opponentArmy, string army,
        string result, float duration, int unitsOwned, int unitsOnCamp, int token)
    {
        Send(Constants.Analytics.BATTLE_END, new Dictionary<string, string>
        {
            ["opponent_name"] = opponentName,
            ["user_army"] = userArmy,
            ["opponent_army"] = opponentArmy,
            ["army"] = army,
            ["result"] = result,
            ["duration"] = duration.ToString(CultureInfo.InvariantCulture),
            ["units_owned"] = unitsOwned.ToString(),
            ["units_on_camp"] = unitsOnCamp.ToString(),
            [Constants.Analytics.BATTLE_TOKEN] = token.ToString(),
        });
    }

    public static void SendItemUpgradeEvent(string itemKey)
    {
        Send(Constants.Analytics.ITEM_UPGRADE, new Dictionary<string, string> { ["item_key"] = itemKey });
    }

    public static void SendQuestEvent(string action, string questId)
    {
        Send(Constants.Analytics.QUEST, new Dictionary<string, string>
        {
            [Constants.Analytics.TYPE] = action,
            ["quest_id"] = questId,
        });
    }

    /// <summary>
    /// level arrives already as a string and is passed through as it is. amount is formatted here.
    /// </summary>
    public static void SendEconSpendEvent(string action, string currency, string itemType, int amount, string itemId,
        string level)
    {
        Send(Constants.Analytics.ECON_SPEND, new Dictionary<string, string>
        {
            [Constants.Analytics.TYPE] = action,
            ["currency"] = currency,
            ["item_type"] = itemType,
            ["amount"] = amount.ToString(),
            ["item_id"] = itemId,
            ["level"] = level,
        });
    }

    /// <summary>
    /// The only route to the analytics service. Every event built in this class gets its timestamp
    /// from here.
    /// </summary>
    private static void Send(string eventName, Dictionary<string, string> data)
    {
        // The timestamp is taken when the event is sent, not when its data was gathered. It is
        // written last, so it replaces any earlier entry under MS_TIMESTAMP.
        data[Constants.Analytics.MS_TIMESTAMP] = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds().ToString();
        AppServices.Analytics.TrackEvent(eventName, data);
    }
}
