/*
 * Checks the sync queue, which is kept in the database under "sync_queue" as a JSON array of
 * objects with a "key" field, and the wallet that feeds it. SyncAndWalletTests needs no server:
 * with no backend session every send fails, so queued syncs stay readable. WalletTests runs
 * against a server, checks balances, affordability and change events, then waits for the queue to
 * drain and downloads the player data to see what the server kept. ExecuteAllSyncActions is
 * checked for sending each queued sync once.
 */
using System.Collections.Generic;
using System.Linq;
using BrataRen.RaidNation.Services;
using BrataRen.RaidNation.Services.Backend;
using Newtonsoft.Json.Linq;
using Xunit;

public class SyncAndWalletTests
{
    // Started services and a player wallet, with no backend session: every send fails and stays queued.
    static void StartWithWallet()
    {
        World.Fresh();
        AppServicesTests.Start();
        var player = Contexts.sharedInstance.player;
        player.isPlayerData = true;
        // Gives the player 100 gold and 7 trophies, so wallet-backed syncs have data to queue.
        player.playerDataEntity.AddCurrency(new Dictionary<string, double> { ["gold"] = 100, ["trophy"] = 7 });
    }

    static List<string> QueuedKeys()
    {
        // A missing queue reads as "[]", an empty list. Each entry is reduced to its key, in queue
        // order.
        return JArray.Parse(AppServices.DB.GetString("sync_queue", "[]")).Select(s => (string)s["key"]).ToList();
    }

    [Fact]
    public void SyncServiceQueuesPersistsAndReplacesOlderSyncsOfTheSameKind()
    {
        StartWithWallet();
        var sync = GameServices.Sync;
        sync.Add(new TrophySync());
        sync.Add(new TrophySync());
        sync.Add(new ClientVersionSync());
        // The second TrophySync replaces the first in place, so trophy keeps its first position
        // ahead of client_version.
        Assert.Equal(new[] { "trophy", "client_version" }, QueuedKeys());

        // A Sync already being sent is kept; the newer one of its kind queues behind it.
        var inFlight = new ClientVersionSync();
        sync.Add(inFlight);
        // Marking the queued sync as pending after adding it makes the next one of the same kind
        // append instead of replacing it.
        inFlight.isPending = true;
        sync.Add(new ClientVersionSync());
        Assert.Equal(new[] { "trophy", "client_version", "client_version" }, QueuedKeys());

        // The queue outlives the service: a new one reads it back from persistence and queues behind it.
        new SyncService().Add(new TrophySync());
        Assert.Equal(new[] { "trophy", "client_version", "client_version", "trophy" }, QueuedKeys());
    }
}

public class WalletTests : WithServer
{
    [Fact]
    public void WalletAddsSpendsAndReportsAnUnaffordableSpendAndTheServerKeepsIt()
    {
        StartGame();
        var wallet = GameServices.Wallet;
        double gold = wallet.GetCurrency("gold");
        int changes = 0;
        // Kept in a variable so RemoveListener gets the same delegate and later tests are not
        // counted.
        System.Action<string, Dictionary<string, object>> counter = (t, p) => changes++;
        GameEvents.OnWalletChanged.AddListener(counter);
        try
        {
            wallet.AddCurrency("gold", 50);
            Assert.Equal(gold + 50, wallet.GetCurrency("gold"));
            // The most recent player entity with currencyAdded records the currency id and the
            // amount of this add.
            var added = Contexts.sharedInstance.player.GetEntities().Last(e => e.hasCurrencyAdded).currencyAdded;
            Assert.Equal(("gold", 50.0), (added.currencyId, added.value));

            // An amount equal to the balance is affordable and one more is not. An unknown
            // currency cannot be afforded at all.
            Assert.True(wallet.CanAfford("gold", gold + 50));
            Assert.False(wallet.CanAfford("gold", gold + 51));
            Assert.False(wallet.CanAfford("gems", 1));
            wallet.SpendCurrency("gold", 20);
            Assert.Equal(gold + 30, wallet.GetCurrency("gold"));
            // Spending more than there is floors at zero.
            wallet.ChangeCurrency("gold", -(gold + 31));
            Assert.Equal(0, wallet.GetCurrency("gold"));
        }
        finally
        {
            GameEvents.OnWalletChanged.RemoveListener(counter);
        }
        // The add, the spend and the change each raised one wallet event, and CanAfford raised
        // none.
        Assert.Equal(3, changes);

        // Each change queued a WalletSync; the last one reaches the server.
        Assert.True(World.RunUntil(() => AppServices.DB.GetString("sync_queue", "[]") == "[]"));
        var download = GameServices.Backend.DownloadPlayerData();
        Assert.True(World.RunUntil(() => download.IsCompleted));
        // The downloaded wallet shows 0 gold, the last value, so the queued syncs reached the
        // server in order.
        Assert.Equal(0, GameServices.Backend.PlayerData.wallet["gold"]);
    }

    [Fact]
    public void ExecuteAllSyncActionsSendsEachQueuedSyncOnce()
    {
        StartGame();
        var sync = GameServices.Sync;
        int sent = 0;
        // OnSyncStarted fires per send, so the count shows whether either sync was sent twice.
        sync.OnSyncStarted += () => sent++;
        sync.Add(new TrophySync());
        sync.Add(new LevelSync());
        var all = sync.ExecuteAllSyncActions();
        Assert.True(World.RunUntil(() => all.IsCompleted));
        // The task's result is true here after both queued syncs were sent against the running
        // server.
        Assert.True(all.Result);
        Assert.Equal(2, sent);
    }
}
