/*
 * Exercises the camp: buying a tile into a farm, collecting its meat, upgrading it, merging and
 * opening chests, dragging a unit group out of the camp, the time added on resume, and listener
 * clean-up. Input goes through Press, which sets the mouse at a world point through the main
 * camera and runs two frames; Tap and Drag are built from it, and ViewButton reads a view's
 * private button by reflection. Many tests keep the directory that StartGame returns. Synced waits
 * for the sync queue to empty, and StartGame(dir) then restarts the game over the same data, so
 * the state is checked after a reload.
 */
using System.Linq;
using System.Reflection;
using BrataRen.Framework.Core;
using BrataRen.Prototype;
using BrataRen.RaidNation;
using BrataRen.RaidNation.Services;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CampTests : WithServer
{
    static GameContext Game { get { return Contexts.sharedInstance.game; } }

    static PlayerEntity Player { get { return Contexts.sharedInstance.player.playerDataEntity; } }

    static double Gold { get { return GameServices.Wallet.GetCurrency("gold"); } }

    static void Press(Vector3 world, bool down)
    {
        Input.SetMouse(Camera.main.WorldToScreenPoint(world), down);
        // Two frames per sample give the input systems time to see each press state.
        Engine.RunFrames(2);
    }

    static void Tap(Vector3 world)
    {
        // A tap is a press and a release at the same point.
        Press(world, true);
        Press(world, false);
    }

    /// <summary>Presses on from, moves the finger to to in steps, and lifts it there.</summary>
    static void Drag(Vector3 from, Vector3 to)
    {
        Press(from, true);
        // Four samples at a quarter, a half, three quarters and all of the way. For example, from
        // x -7 to -4 the finger is at -6.25, -5.5, -4.75 and -4 before it lifts.
        for (int i = 1; i <= 4; i++) Press(Vector3.Lerp(from, to, i / 4f), true);
        Press(to, false);
    }

    /// <summary>The button a world view holds in the named field (its panel is shown on selection).</summary>
    static Button ViewButton(GameEntity e, string field)
    {
        Component view = (Component)e.view.controller;
        // The field name must match a private instance field of the view's class. A wrong name
        // makes GetField return null, and GetValue then throws.
        return (Button)view.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
    }

    static void Click(Button button)
    {
        // Click insists the button is enabled; tests of disabled buttons call onClick.Invoke
        // themselves instead.
        Assert.True(button.interactable);
        button.onClick.Invoke();
        Engine.RunFrames(2);
    }

    static GameEntity Tile(int slot)
    {
        // Single throws unless exactly one tile sits at that slot.
        return Game.GetEntities(GameMatcher.BuildingTile).Single(t => t.buildingTile.position == slot);
    }

    static GameEntity Farm
    {
        get { return Game.GetEntities(GameMatcher.ResourceFactory).Single(); }
    }

    static void Synced()
    {
        // The queue counts as synced when it reads "[]", and also when the key is missing, because
        // the default is "[]".
        Assert.True(World.RunUntil(() => AppServices.DB.GetString("sync_queue", "[]") == "[]"));
    }

    /// <summary>Taps the tile at slot 2 and presses its buy button.</summary>
    static void BuyFarm()
    {
        GameEntity tile = Tile(2);
        // Tapping the tile must select it before its buy button is pressed.
        Tap(tile.position.value);
        Assert.True(tile.isSelectedBuilding);
        Click(ViewButton(tile, "buyButton"));
    }

    [Fact]
    public void TappingAFarmWithStoredMeatPaysItIntoTheWallet()
    {
        string dir = StartGame();
        GameServices.Wallet.AddCurrency("gold", 50);
        BuyFarm();
        // Runs at most 5000 frames, stopping as soon as the farm has stored 2.
        for (int i = 0; i < 5000 && Farm.resourceFactory.storage < 2; i++) Engine.RunFrame();
        int stored = Farm.resourceFactory.storage;
        Assert.Equal(2, stored);

        Tap(Farm.position.value);
        // The wallet's meat equals what was stored, so the player starts with no meat.
        Assert.Equal(stored, GameServices.Wallet.GetCurrency("meat"));
        Assert.Equal(0, Farm.resourceFactory.storage);

        Synced();
        StartGame(dir);
        Assert.Equal(stored, GameServices.Wallet.GetCurrency("meat"));
        // The backend's player data must show the emptied storage after the reload.
        Assert.Equal(0, GameServices.Backend.PlayerData.playerData.buildings.Single().storage);
    }

    [Fact]
    public void BuyingATileTurnsItIntoAFarmAndSpendsGold()
    {
        string dir = StartGame();
        GameServices.Wallet.AddCurrency("gold", 60);
        BuyFarm();
        // 60 gold minus the farm leaves 10, so buying the tile at slot 2 costs 50.
        Assert.Equal(10, Gold);
        Assert.Equal(2, Farm.building.position);
        Assert.Equal(1, Farm.level.value);
        // The bought tile's entity is removed once the farm replaces it.
        Assert.DoesNotContain(Game.GetEntities(GameMatcher.BuildingTile), t => t.buildingTile.position == 2);

        // The next tile costs 100: its button is off and a press anyway buys nothing.
        GameEntity next = Tile(3);
        Tap(next.position.value);
        Button buy = ViewButton(next, "buyButton");
        Assert.False(buy.interactable);
        // Invoking the handler directly skips the interactable check, so the purchase rules
        // themselves must refuse it.
        buy.onClick.Invoke();
        Engine.RunFrames(2);
        Assert.False(next.isPurchaseTile);
        Assert.Single(Game.GetEntities(GameMatcher.ResourceFactory));
        Assert.Equal(10, Gold);

        Synced();
        StartGame(dir);
        Assert.Equal(2, Farm.building.position);
        // After the reload four tiles remain alongside the farm.
        Assert.Equal(4, Game.GetEntities(GameMatcher.BuildingTile).Length);
        Assert.Equal(10, Gold);
    }

    [Fact]
    public void ASelectedFarmUpgrades()
    {
        string dir = StartGame();
        GameServices.Wallet.AddCurrency("gold", 200);
        BuyFarm();
        Tap(Farm.position.value);
        Assert.True(Farm.isSelectedBuilding);
        Click(ViewButton(Farm, "upgradeButton"));
        Assert.Equal(2, Farm.level.value);
        Assert.Equal(20, Farm.resourceFactory.capacity);
        // 200 gold minus 50 for the farm leaves 150; the level 2 upgrade leaves 50, so it cost
        // 100.
        Assert.Equal(50, Gold);

        // Level 3 costs 250: the button is off and a press anyway changes nothing.
        Button upgrade = ViewButton(Farm, "upgradeButton");
        Assert.False(upgrade.interactable);
        upgrade.onClick.Invoke();
        Engine.RunFrames(2);
        Assert.Equal(2, Farm.level.value);
        // The refused press must not leave an Upgrade flag set on the farm.
        Assert.False(Farm.isUpgrade);
        Assert.Equal(50, Gold);

        Synced();
        StartGame(dir);
        Assert.Equal(2, Farm.level.value);
        Assert.Equal(20, Farm.resourceFactory.capacity);
    }

    [Fact]
    public void TwoEqualChestsDraggedTogetherMergeAndATappedChestPaysItsGold()
    {
        string dir = StartGame();
        // Tutorial bypass, so the tutorial does not stop the chest drags and taps.
        AppServices.TutorialService.SetByPass(true);
        GameUtils.CreateChest("small_chest", true, new Vector2(-7f, -3.8f));
        GameUtils.CreateChest("small_chest", true, new Vector2(-4f, -3.8f));
        Engine.RunFrames(2);

        // Drags from the first chest onto the second.
        Drag(new Vector3(-7f, -3.8f), new Vector3(-4f, -3.8f));
        Assert.Equal("medium_chest", Game.GetEntities(GameMatcher.Chest).Single().chest.type);
        Synced();

        StartGame(dir);
        GameEntity medium = Game.GetEntities(GameMatcher.Chest).Single();
        Assert.Equal("medium_chest", medium.chest.type);
        // Expected gold is the current gold plus the chest's stored gold amount.
        double gold = Gold + medium.chest.goldAmount;
        Tap(medium.position.value);
        Assert.Empty(Game.GetEntities(GameMatcher.Chest));
        Assert.Equal(gold, Gold);

        // Chests of different kinds put together stay as they are.
        GameUtils.CreateChest("small_chest", true, new Vector2(-7f, -3.8f));
        GameUtils.CreateChest("medium_chest", true, new Vector2(-4f, -3.8f));
        Engine.RunFrames(2);
        Drag(new Vector3(-7f, -3.8f), new Vector3(-4f, -3.8f));
        Assert.Equal(2, Game.GetEntities(GameMatcher.Chest).Length);

        Synced();
        StartGame(dir);
        // Sorted because the order of the chest entities is not fixed.
        Assert.Equal(new[] { "medium_chest", "small_chest" }, Game.GetEntities(GameMatcher.Chest).Select(c => c.chest.type).OrderBy(t => t));
        Assert.Equal(gold, Gold);
    }

    [Fact]
    public void TwoEqualChestsMergeOnABoardAtItsLimitOfTwentyChests()
    {
        StartGame();
        AppServices.TutorialService.SetByPass(true);
        GameUtils.CreateChest("small_chest", true, new Vector2(-7f, -3.8f));
        GameUtils.CreateChest("small_chest", true, new Vector2(-4f, -3.8f));
        // 18 big chests spaced 0.4 apart along y -5, from x -8.5 to -1.7, bring the board to 20.
        for (int i = 0; i < 18; i++) GameUtils.CreateChest("big_chest", true, new Vector2(-8.5f + i * 0.4f, -5f));
        Engine.RunFrames(2);
        Assert.Equal(20, Game.GetEntities(GameMatcher.Chest).Length);

        Drag(new Vector3(-7f, -3.8f), new Vector3(-4f, -3.8f));
        // The merge turns two chests into one even at the limit, so the count drops from 20 to 19.
        Assert.Equal(19, Game.GetEntities(GameMatcher.Chest).Length);
        Assert.Single(Game.GetEntities(GameMatcher.Chest), c => c.chest.type == "medium_chest");
    }

    [Fact]
    public void AUnitGroupDraggedPastTheCampsLeftEdgeLeavesTheCamp()
    {
        string dir = StartGame();
        AppServices.TutorialService.SetByPass(true);
        GameEntity group = Game.GetEntities(GameMatcher.UnitGroup).Single();
        string uid = group.unitGroup.unitUid;

        // Let go just past the camp's edge (x 1.05) but short of x 0: it is put back inside.
        Drag(group.position.value, new Vector3(0.5f, -0.5f));
        Assert.True(Player.camp.units.ContainsKey(uid));
        Assert.True(group.position.value.x > 1.05f);
        // Beside the camp's edge collider it is still tapped (selected) and picked up.
        Tap(group.position.value);
        // Selection must still work after the group has been put back.
        Assert.True(group.isSelectedUnitGroup);

        // Dropped at x -1, past the edge, the group leaves the camp, and its unit group and unit
        // entities are removed.
        Drag(group.position.value, new Vector3(-1f, -0.5f));
        Assert.Empty(Game.GetEntities(GameMatcher.UnitGroup));
        Assert.Empty(Game.GetEntities(GameMatcher.Unit));
        Assert.Empty(Player.camp.units);

        Synced();
        StartGame(dir);
        Assert.Empty(Player.camp.units);
        Assert.Empty(Game.GetEntities(GameMatcher.UnitGroup));
        // After the reload the unit is still owned by the player, just no longer placed in the
        // camp.
        Assert.True(Player.playerUnits.units.ContainsKey(uid));
    }

    [Fact]
    public void ResumingAdvancesTheFactoriesAndTheBattleKeyTimerByTheTimeAway()
    {
        StartGame();
        GameServices.Wallet.AddCurrency("gold", 50);
        BuyFarm();
        var keys = Contexts.sharedInstance.player;

        // A resume with no save (the first one, or after the data was deleted) has no time away to add.
        AppServices.DB.SetString("savedata", "", true);
        float farmTime = Farm.resourceFactory.time, keyTime = keys.battleKeyTime.time;
        // Cleared so that an exception thrown while resuming with an empty save is caught here.
        Engine.LastException = null;
        Engine.Pause(false);
        Assert.Null(Engine.LastException);
        // With no save there is no pause timestamp, so both timers must stay exactly as they were.
        Assert.Equal((farmTime, keyTime), (Farm.resourceFactory.time, keys.battleKeyTime.time));

        Engine.Pause(true);
        // The pause writes save data, and its timestamp is where the time away is measured from.
        long paused = AppServices.Data.LoadData().timeStamp;
        // Sleeping 1100 ms ensures at least one whole unit of TimeUtils.GetEpochTimestamp passes.
        System.Threading.Thread.Sleep(1100);
        long before = TimeUtils.GetEpochTimestamp();
        Engine.Pause(false);
        long after = TimeUtils.GetEpochTimestamp();

        // The farm's time advance is rounded and must fall between the timestamps read around the
        // resume. For example, with paused 1000, before 1001 and after 1001, it must be exactly 1.
        long away = (long)System.Math.Round(Farm.resourceFactory.time - farmTime);
        Assert.InRange(away, System.Math.Max(1, before - paused), after - paused);
        // The battle key timer must advance by the same time away, to 3 decimals.
        Assert.Equal(away, keys.battleKeyTime.time - keyTime, 3);
    }

    [Fact]
    public void DestroyedBuildingAndTileViewsNoLongerListenToTheWallet()
    {
        StartGame();
        // Keeps the controllers themselves, because once they are destroyed they can no longer be
        // reached through the entities.
        object building = Game.GetEntities(GameMatcher.Building).First().view.controller, tile = Tile(2).view.controller;
        Object.Destroy(((Component)building).gameObject);
        Object.Destroy(((Component)tile).gameObject);
        Engine.RunFrame();
        // Neither controller may remain in the currency listeners, and the building's must also be
        // gone from the item listeners.
        Assert.DoesNotContain(Player.currencyListener.value, l => l == building || l == tile);
        Assert.DoesNotContain(Player.itemsListener.value, l => l == building);
    }
}
