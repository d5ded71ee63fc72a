using System;
using System.Collections.Generic;
using BrataRen.Framework.Core;
using BrataRen.RaidNation.Player;
using BrataRen.RaidNation.Services;
using BrataRen.RaidNation.Services.Backend;
using Entitas;

/// <summary>
/// Creates the player's entities from the downloaded player data: wallet, heroes, items, level,
/// XP and trophies; stats and the battle key timer come from the local save. A new player gets
/// every currency at zero, level 1 and the two starting heroes: foot soldiers, whom the camp loader
/// places in the camp, and archers waiting in the barracks.
/// </summary>
public class InitializePlayerSystem : IInitializeSystem
{
    private static readonly string[] CURRENCIES =
    {
        Constants.Currencies.GOLD, Constants.Currencies.MEAT, Constants.Currencies.TROPHY, Constants.Currencies.HERO_CURRENCY,
        Constants.Currencies.AUTO_BATTLE_TOKEN, Constants.Currencies.ELIXIR, Constants.Currencies.TREASURE
    };

    private readonly PlayerContext playerContext;
    private readonly PlayerEntity player;

    /// <summary>
    /// The player entity and its camp are made when the systems are built, because
    /// InitializeGameSystem initializes first and its camp loader puts the army into this camp.
    /// </summary>
    public InitializePlayerSystem(Contexts contexts)
    {
        playerContext = contexts.player;
        player = playerContext.CreateEntity();
        player.isPlayerData = true;
        player.AddCamp(new Dictionary<string, CampUnitData>());
    }

    public void Initialize()
    {
        RemoteData data = GameServices.Backend.PlayerData;

        Dictionary<string, double> currency = new Dictionary<string, double>();
        foreach (string id in CURRENCIES)
        {
            currency[id] = data?.wallet != null && data.wallet.TryGetValue(id, out double value) ? value : 0;
        }
        if (data?.trophy != null)
        {
            currency[Constants.Currencies.TROPHY] = data.trophy.trophy;
        }
        player.AddCurrency(currency);

        Dictionary<string, ItemData> items = data?.item ?? new Dictionary<string, ItemData>();
        player.AddItems(items);
        player.AddPlayerUnits(data?.units != null ? GetHeroes(data.units, items) : CreateHeroes());
        if (data?.units == null)
        {
            GameServices.Sync.Add(new UnitSync(new List<string>(player.playerUnits.units.Keys)));
        }

        player.AddPlayerLevel(data?.level != null ? Math.Max(1, data.level.level) : 1);
        player.AddXP(data?.level != null ? data.level.xp : 0);

        // The local save keeps the win and loss counts and the battle key timer; the time since the
        // save counts towards the timer, as on a resume.
        SaveData save = AppServices.Data.LoadData();
        player.AddPlayerStats(save?.stats ?? new PlayerStatsData());
        playerContext.SetBattleKeyTime(save != null ? save.keyTime + Math.Max(0, TimeUtils.GetEpochTimestamp() - save.timeStamp) : 0f);

        player.isAutoBattleEnabled = false;
        player.AddTreasure(currency[Constants.Currencies.TREASURE], 0f);
    }

    /// <summary>
    /// Each hero wears the player's own item objects; item uids the player no longer has are
    /// skipped.
    /// </summary>
    private static Dictionary<string, HeroData> GetHeroes(Dictionary<string, UnitSync.UnitSyncData> units, Dictionary<string, ItemData> items)
    {
        Dictionary<string, HeroData> heroes = new Dictionary<string, HeroData>();
        foreach (KeyValuePair<string, UnitSync.UnitSyncData> unit in units)
        {
            Dictionary<string, ItemData> equipment = new Dictionary<string, ItemData>();
            foreach (string itemUid in unit.Value.items ?? new List<string>())
            {
                if (items.TryGetValue(itemUid, out ItemData item)) equipment[itemUid] = item;
            }
            heroes.Add(unit.Key, new HeroData { id = unit.Value.id, level = unit.Value.level, equipment = equipment });
        }
        return heroes;
    }

    private static Dictionary<string, HeroData> CreateHeroes()
    {
        return new Dictionary<string, HeroData>
        {
            { Constants.Game.UNIT1_UID, new HeroData { id = "foot_soldiers", level = 1, equipment = new Dictionary<string, ItemData>() } },
            { Constants.Game.UNIT2_UID, new HeroData { id = "archer_group", level = 1, equipment = new Dictionary<string, ItemData>() } },
        };
    }
}
