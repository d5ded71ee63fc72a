using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BrataRen.MenuSystem;
using BrataRen.Prototype;
using BrataRen.RaidNation;
using BrataRen.RaidNation.Battle;
using BrataRen.RaidNation.Services;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class HeroesAndItemsTests : WithServer
{
    static PlayerEntity Player { get { return Contexts.sharedInstance.player.playerDataEntity; } }

    static MenuManager Menus { get { return Main.Instance.menuManager; } }

    /// <summary>Presses and lifts the finger on a world point, as a tap.</summary>
    static void Tap(Vector3 world)
    {
        Vector2 screen = Camera.main.WorldToScreenPoint(world);
        Input.SetMouse(screen, true);
        Engine.RunFrames(2);
        Input.SetMouse(screen, false);
        Engine.RunFrames(2);
    }

    static Vector3 BuildingAt(string id)
    {
        return Contexts.sharedInstance.game.GetEntities(GameMatcher.Building).First(b => b.id.value == id).position.value;
    }

    /// <summary>A serialized or private field of a menu object, as the inspector shows it.</summary>
    static object Field(object owner, string field)
    {
        return owner.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic
            | System.Reflection.BindingFlags.Public).GetValue(owner);
    }

    /// <summary>Clicks the button that a menu object holds in the named field.</summary>
    static void Click(object owner, string field)
    {
        ((Button)Field(owner, field)).onClick.Invoke();
        Engine.RunFrames(2);
    }

    /// <summary>The shown row of T (an item row, a slot) that stands for the item.</summary>
    static T Row<T>(Component list, string itemUid) where T : Component
    {
        return list.GetComponentsInChildren<T>().Single(r => (string)Field(r, "itemUid") == itemUid);
    }

    /// <summary>Opens the unit popup of the camp's hero from the barracks, as a player past the tutorial.</summary>
    static UnitInfoPopup OpenUnitInfo(string uid)
    {
        AppServices.TutorialService.SetCompletedAllSteps();
        Tap(BuildingAt("barrack"));
        Click(Shown<HeroesPopup>().GetComponentsInChildren<HeroSelectItem>().Single(c => c.unitUid == uid), "selectButton");
        Assert.True(Menus.IsPresentingPopup<UnitInfoPopup>());
        return Shown<UnitInfoPopup>();
    }

    static T Shown<T>() where T : Component
    {
        return Object.FindObjectsOfType<T>().First(c => c.gameObject.activeInHierarchy);
    }

    /// <summary>Runs until what the game queued has reached the server.</summary>
    static void Synced()
    {
        Assert.True(World.RunUntil(() => AppServices.DB.GetString("sync_queue", "[]") == "[]"));
    }

    /// <summary>The event system's part: a drag that starts on the card and leaves the list sideways.</summary>
    static void DragOut(HeroesPopup popup, HeroSelectItem card)
    {
        Vector2 from = Camera.main.WorldToScreenPoint(new Vector3(2, 0, 0));
        var drag = new PointerEventData(null) { selectedObject = card.gameObject, position = from };
        popup.ScrollRect.OnBeginDrag(drag);
        drag.position = from + new Vector2(50, 0);
        popup.ScrollRect.OnDrag(drag);
        Input.SetMouse(drag.position, true);
        Engine.RunFrames(2);
        Input.SetMouse(drag.position, false);
        popup.ScrollRect.OnEndDrag(drag);
        Engine.RunFrames(3);
    }

    [Fact]
    public void TappingTheBarrackOpensHeroesPopupAndADraggedHeroJoinsTheCamp()
    {
        string dir = StartGame();
        Tap(BuildingAt("barrack"));
        Assert.True(Menus.IsPresentingPopup<HeroesPopup>());

        HeroesPopup popup = Shown<HeroesPopup>();
        Assert.Equal(2, popup.GetComponentsInChildren<HeroSelectItem>().Length);
        HeroSelectItem card = popup.GetComponentsInChildren<HeroSelectItem>().Single(c => !c.IsPlaced);
        string uid = card.unitUid;
        DragOut(popup, card);

        // Its unit group was put down in the camp, and the list shows every hero placed.
        Assert.False(Player.camp.units[uid].entity.isPickUp);
        Assert.True(popup.GetComponentsInChildren<HeroSelectItem>().All(c => c.IsPlaced));

        // Four heroes more: three fill arena 1's camp of 5, and the drag of the last one is refused.
        GameServices.Wallet.AddCurrency("hero_currency", 100000);
        for (int i = 0; i < 4; i++)
        {
            Contexts.sharedInstance.player.CreateEntity().isSummonCmd = true;
            Engine.RunFrame();
        }
        for (int i = 0; i < 3; i++)
        {
            DragOut(popup, popup.GetComponentsInChildren<HeroSelectItem>().First(c => !c.IsPlaced));
        }
        Assert.Equal(5, Player.camp.units.Count);
        card = popup.GetComponentsInChildren<HeroSelectItem>().Single(c => !c.IsPlaced);
        string refused = card.unitUid;
        DragOut(popup, card);
        Assert.Equal(5, Player.camp.units.Count);
        Assert.False(Player.camp.units.ContainsKey(refused));
        Assert.Equal(5, Contexts.sharedInstance.game.GetEntities(GameMatcher.UnitGroup).Length);
        Assert.Contains(Object.FindObjectsOfType<TMPro.TextMeshProUGUI>(), t => t.text == "Camp is full!");
        Synced();
        StartGame(dir);
        Assert.True(Player.camp.units.ContainsKey(uid));
        Assert.Equal(5, Player.camp.units.Count);
        Assert.False(Player.camp.units.ContainsKey(refused));
    }

    [Fact]
    public void TappingTheSummonerOpensSummonPopupAndSummoningSpendsItsCostForAHero()
    {
        string dir = StartGame();
        Tap(BuildingAt("summoner"));
        Assert.True(Menus.IsPresentingPopup<UI.Menus.SummonPopup>());

        int cost = GameUtils.GetSummonCost();
        GameServices.Wallet.AddCurrency("hero_currency", cost + 1);
        var before = new HashSet<string>(Player.playerUnits.units.Keys);
        Click(Shown<UI.Menus.SummonPopup>(), "summonButton");

        Assert.Equal(1, GameServices.Wallet.GetCurrency("hero_currency"));
        string uid = Player.playerUnits.units.Keys.Single(k => !before.Contains(k));
        // Until the tutorial's "new_unit" group is done, foot soldiers and archers are not summoned.
        Assert.Equal(("spearmen", 1), (Player.playerUnits.units[uid].id, Player.playerUnits.units[uid].level));

        // A second summon now costs more than is left: nothing is spent or added.
        Click(Shown<UI.Menus.SummonPopup>(), "summonButton");
        Assert.Equal(3, Player.playerUnits.units.Count);
        Synced();
        StartGame(dir);
        Assert.Equal("spearmen", Player.playerUnits.units[uid].id);
        Assert.Equal(1, GameServices.Wallet.GetCurrency("hero_currency"));
    }

    [Fact]
    public void UnitInfoPopupsUpgradeSpendsMeatAndElixirAndRaisesTheUnitsLevelAndStats()
    {
        string dir = StartGame();
        string uid = Player.camp.units.Keys.Single();
        HeroData hero = Player.playerUnits.units[uid];
        UnitInfoPopup popup = OpenUnitInfo(uid);

        // Levels 2 to 5: meat for each, elixir for level 5.
        StatService stat = GameServices.Stat;
        int[] levels = { 2, 3, 4, 5 };
        double meat = levels.Sum(l => stat.GetUpgradeMeatCost(hero.id, l)), elixir = levels.Sum(l => stat.GetUpgradeElixirCost(hero.id, l));
        Assert.True(elixir > 0);
        int xp = Player.xP.value + levels.Sum(l => stat.GetUpgradeXPGain(hero.id, l));
        double attack = ShownAttack(popup);
        GameServices.Wallet.AddCurrency("meat", meat);
        GameServices.Wallet.AddCurrency("elixir", elixir);
        foreach (int level in levels) Click(popup, "upgradeButton");

        Assert.Equal(5, hero.level);
        Assert.Equal((0.0, 0.0), (GameServices.Wallet.GetCurrency("meat"), GameServices.Wallet.GetCurrency("elixir")));
        Assert.True(ShownAttack(popup) > attack);
        GameEntity group = Player.camp.units[uid].entity;
        Assert.All(group.unitGroup.units.Append(group), e => Assert.Equal(5, e.level.value));
        Assert.Equal(xp, Player.xP.value);
        // With nothing left to pay, a further tap changes nothing.
        Click(popup, "upgradeButton");
        Assert.Equal(5, hero.level);

        Synced();
        StartGame(dir);
        Assert.Equal(5, Player.playerUnits.units[uid].level);
        Assert.Equal(5, Player.camp.units[uid].level);
    }

    /// <summary>The attack the unit popup's stat list shows.</summary>
    static double ShownAttack(UnitInfoPopup popup)
    {
        string title = GameServices.Stat.GetStatAttributeName(StatAttribute.ATK);
        UIStatItem row = popup.GetComponentsInChildren<UIStatItem>().Single(r => ((TMPro.TextMeshProUGUI)Field(r, "titleText")).text == title);
        return double.Parse(((TMPro.TextMeshProUGUI)Field(row, "valueText")).text, CultureInfo.InvariantCulture);
    }

    [Fact]
    public void AnItemIsEquippedAutoEquippedUnequippedAndUpgradedWithFodderForGold()
    {
        string dir = StartGame();
        string uid = Player.camp.units.Keys.Single();
        HeroData hero = Player.playerUnits.units[uid];
        UnitInfoPopup popup = OpenUnitInfo(uid);
        // The first slot opens at level 2; the items come as a battle brings them.
        GameServices.Wallet.AddCurrency("meat", 1000);
        GameServices.Wallet.AddCurrency("elixir", 1000);
        Click(popup, "upgradeButton");
        var claw = Enumerable.Range(0, 4).Select(i => GameUtils.AddItem("item1")).ToList();
        string best = GameUtils.AddItem("item6");
        GameServices.Sync.Add(new BrataRen.RaidNation.Services.Backend.ItemSync(claw.Concat(new[] { best }).ToList()));
        Engine.RunFrames(2);

        // Tapping a spare item puts it in the free slot.
        Click(Row<ItemSelectItem>(popup, claw[0]), "selectButton");
        Assert.Equal(new[] { claw[0] }, hero.equipment.Keys);
        Assert.True(Player.items.dict[claw[0]].inUse);
        Assert.Equal(new[] { claw[0] }, Player.camp.units[uid].entity.equipment.items.Keys);

        // Its slot selected, the unequip button takes it off.
        Click(Row<EquipmentSelectItem>(popup, claw[0]), "selectButton");
        Click(popup, "UnEquipAllButton");
        Assert.Empty(hero.equipment);
        Assert.False(Player.items.dict[claw[0]].inUse);

        // Auto-equip takes the rarest spare item.
        Click(popup, "AutoEquipButton");
        Assert.Equal(new[] { best }, hero.equipment.Keys);

        // Upgrading it: three level-1 claws bring the 30 xp level 2 needs, for their gold value.
        Click(Row<EquipmentSelectItem>(popup, best), "selectButton");
        Click(popup, "UpgradeEquipButton");
        var upgrade = Shown<ItemUpgradePopup>();
        GameServices.Wallet.AddCurrency("gold", 16);
        foreach (string fodder in claw.Take(3)) Click(Row<ItemSelectItem>(upgrade, fodder), "selectButton");
        Click(upgrade, "upgradeButton");
        Assert.Equal(2, Player.items.dict[best].level);
        Assert.Equal(2, hero.equipment[best].level);
        Assert.Equal(1, GameServices.Wallet.GetCurrency("gold"));
        Assert.Equal(new[] { best, claw[3] }, Player.items.dict.Keys.OrderBy(k => k == best ? 0 : 1));

        Synced();
        StartGame(dir);
        Assert.Equal(new[] { best }, Player.playerUnits.units[uid].equipment.Keys);
        Assert.Equal((2, true), (Player.items.dict[best].level, Player.items.dict[best].inUse));
        Assert.Equal(2, Player.items.dict.Count);
    }

    [Fact]
    public void AHeroOutsideTheCampUnequipsAnItemAndTheServerKeepsItOff()
    {
        string dir = StartGame();
        string uid = Player.playerUnits.units.Keys.Single(k => !Player.camp.units.ContainsKey(k));
        UnitInfoPopup popup = OpenUnitInfo(uid);
        GameServices.Wallet.AddCurrency("meat", 1000);
        GameServices.Wallet.AddCurrency("elixir", 1000);
        Click(popup, "upgradeButton");
        string item = GameUtils.AddItem("item1");
        Engine.RunFrames(2);
        Click(Row<ItemSelectItem>(popup, item), "selectButton");
        Assert.Equal(new[] { item }, Player.playerUnits.units[uid].equipment.Keys);
        Synced();

        Click(Row<EquipmentSelectItem>(popup, item), "selectButton");
        Click(popup, "UnEquipAllButton");
        Synced();
        StartGame(dir);
        Assert.Empty(Player.playerUnits.units[uid].equipment);
    }

    [Fact]
    public void AnUnequippedItemIsNotItsOwnFodder()
    {
        StartGame();
        AppServices.TutorialService.SetCompletedAllSteps();
        // Level 2 of a claw needs 30 xp; the two other claws bring 20.
        string[] claws = { GameUtils.AddItem("item1"), GameUtils.AddItem("item1"), GameUtils.AddItem("item1") };
        Assert.DoesNotContain(claws[0], ItemHelper.GetItemsToUpgradeNextLevel(claws[0]));
        Assert.False(ItemHelper.IsItemUpgradeable(claws[0], true));
    }

    [Fact]
    public void EffectAmountsReadTheSameOnADecimalCommaDevice()
    {
        var culture = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            var amount = new Dictionary<string, string> { ["amount"] = "ADD" };
            var step = new Dictionary<string, float> { ["amount"] = 0.3f };
            // 1.5, plus 0.3 a rarity step (2.1), plus 0.3 a level step (2.7).
            var stats = new StatService().GetEffectStats(new Dictionary<string, string> { ["amount"] = "1.5", ["type"] = "ADD" }, 2, 2, amount, step, amount, step);
            Assert.Equal(2.7f, stats.add, 4);
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
    }

    [Fact]
    public void ItemsGoOnlyIntoUnlockedSlotsAndATappedItemReplacesTheSelectedOne()
    {
        StartGame();
        string uid = Player.camp.units.Keys.Single();
        HeroData hero = Player.playerUnits.units[uid];
        UnitInfoPopup popup = OpenUnitInfo(uid);
        GameServices.Wallet.AddCurrency("meat", 1000);
        GameServices.Wallet.AddCurrency("elixir", 1000);
        Click(popup, "upgradeButton");
        string a = GameUtils.AddItem("item1"), b = GameUtils.AddItem("item2"), best = GameUtils.AddItem("item6");
        Engine.RunFrames(2);

        // Level 2 opens one slot: a second tapped item is not put on.
        Click(Row<ItemSelectItem>(popup, a), "selectButton");
        Click(Row<ItemSelectItem>(popup, b), "selectButton");
        Assert.Equal(new[] { a }, hero.equipment.Keys);
        Assert.False(Player.items.dict[b].inUse);

        // With the slot selected, a tapped item takes its place.
        Click(Row<EquipmentSelectItem>(popup, a), "selectButton");
        Click(Row<ItemSelectItem>(popup, b), "selectButton");
        Assert.Equal(new[] { b }, hero.equipment.Keys);
        Assert.Equal(new[] { b }, Player.camp.units[uid].entity.equipment.items.Keys);
        Assert.Equal((false, true), (Player.items.dict[a].inUse, Player.items.dict[b].inUse));

        // Level 4 opens a second slot: auto-equip fills both with the best spare items, no more.
        Click(popup, "upgradeButton");
        Click(popup, "upgradeButton");
        Click(popup, "AutoEquipButton");
        Assert.Equal(2, hero.equipment.Count);
        Assert.Contains(best, hero.equipment.Keys);
        Assert.Equal(1, Player.items.dict.Values.Count(i => !i.inUse));
    }

    [Fact]
    public void EnoughTrophiesMoveThePlayerToTheNextArenaWithNewArenaPopup()
    {
        string dir = StartGame();
        GameContext game = Contexts.sharedInstance.game;
        Assert.Equal(1, game.arena.currentLevel);
        GameServices.Wallet.AddCurrency("trophy", 100);
        Engine.RunFrames(2);

        Assert.Equal(("arena_2", 2, 300), (game.arena.currentId, game.arena.currentLevel, game.arena.requiredTrophyForNextLevel));
        Assert.Equal(6, BattleUtils.GetCampSize());
        Assert.True(Menus.IsPresentingPopup<NewArenaPopup>());
        Assert.Equal("ARENA 2", ((TMPro.TextMeshProUGUI)Field(Shown<NewArenaPopup>(), "arenaText")).text);
        Click(Shown<NewArenaPopup>(), "closeButton");
        Assert.False(Menus.IsPresentingPopup<NewArenaPopup>());
        Assert.False(Contexts.sharedInstance.ui.hasNewArenaUi);

        Synced();
        StartGame(dir);
        Assert.Equal(2, Contexts.sharedInstance.game.arena.currentLevel);
        Assert.False(Menus.IsPresentingPopup<NewArenaPopup>());
    }

    [Fact]
    public void EnoughXpRaisesThePlayersLevelWithLevelUpPopupAndItsRewards()
    {
        string dir = StartGame();
        AppServices.TutorialService.SetCompletedAllSteps();
        var levels = ConfigManager.GetConfigEntity("leveling_data").levelDataConfig;
        GameUtils.AddXp(levels.xpToPass[0] + 7);
        Engine.RunFrames(2);

        Assert.Equal((2, 7), (Player.playerLevel.level, Player.xP.value));
        var rewards = Contexts.sharedInstance.ui.levelUpUi;
        // The rewards come from the new level's row.
        Assert.InRange(rewards.gold, levels.minGoldRewarded[1], levels.maxGoldRewarded[1]);
        Assert.InRange(rewards.meat, levels.minMeatsRewarded[1], levels.maxMeatsRewarded[1]);
        Assert.Equal(rewards.gold, GameServices.Wallet.GetCurrency("gold"));
        Assert.Equal(rewards.meat, GameServices.Wallet.GetCurrency("meat"));
        Assert.True(Menus.IsPresentingPopup<LevelUpPopup>());
        Click(Shown<LevelUpPopup>(), "closeButton");
        Assert.False(Contexts.sharedInstance.ui.hasLevelUpUi);

        Synced();
        StartGame(dir);
        Assert.Equal((2, 7), (Player.playerLevel.level, Player.xP.value));
        Assert.Equal(rewards.gold, GameServices.Wallet.GetCurrency("gold"));

        // Meat is drawn between its row's bounds: five level-ups don't all pay the most.
        var below = Enumerable.Range(2, 5).Select(l =>
        {
            GameUtils.AddXp(levels.xpToPass[l - 1]);
            Engine.RunFrames(2);
            return Contexts.sharedInstance.ui.levelUpUi.meat < levels.maxMeatsRewarded[l];
        }).ToList();
        Assert.Contains(true, below);
    }

    [Fact]
    public void TreasureFillsWithBattlesAndIsCollectedAsItsConfigSays()
    {
        string dir = StartGame();
        var treasure = ConfigManager.GetConfigEntity("treasure").treasureConfig;
        int size = treasure.sizeByLevel[0];
        GameServices.Wallet.SetCurrency("treasure", size - 1);
        Synced();
        StartGame(dir);
        Assert.Equal(size - 1, Player.treasure.amount);
        Assert.False(Player.isTreasureReady);
        // The HUD's treasure shows it against its size, and its button can't be pressed while it is not full.
        UITreasure view = Shown<UITreasure>();
        Button button = (Button)Field(view, "treasureButton");
        Assert.Equal((size - 1) + "/" + size, ((TMPro.TextMeshProUGUI)Field(view, "treasureText")).text);
        Assert.False(button.interactable);

        // A left swipe starts the tutorial's first battle, a sure win: its share fills the treasure up to its size.
        Vector3[] swipe = { new Vector3(4, 3), new Vector3(2, 3), new Vector3(-2, 3) };
        foreach (Vector3 p in swipe)
        {
            Input.SetMouse(Camera.main.WorldToScreenPoint(p), true);
            Engine.RunFrames(2);
        }
        Input.SetMouse(Camera.main.WorldToScreenPoint(swipe[2]), false);
        Assert.True(World.RunUntil(() => Contexts.sharedInstance.game.hasBattleCompleted, 60), "the battle did not end");
        Assert.Equal(size, Player.treasure.amount);
        Assert.True(Player.isTreasureReady);
        Assert.Equal(size + "/" + size, ((TMPro.TextMeshProUGUI)Field(view, "treasureText")).text);
        Assert.True(button.interactable);

        double gold = GameServices.Wallet.GetCurrency("gold");
        Click(view, "treasureButton");
        Assert.Equal(gold + treasure.goldReward, GameServices.Wallet.GetCurrency("gold"));
        Assert.Equal(0, GameServices.Wallet.GetCurrency("treasure"));
        Assert.False(Player.isTreasureReady);
        Assert.InRange(Player.treasure.timer, treasure.cooldown - 1, treasure.cooldown);
        // It shows empty and resting, and an empty treasure's button can't be pressed.
        Assert.Equal("0/" + size, ((TMPro.TextMeshProUGUI)Field(view, "treasureText")).text);
        Assert.Equal(treasure.cooldown / 60 + ":00", ((TMPro.TextMeshProUGUI)Field(view, "treasureTimerText")).text);
        Assert.False(button.interactable);
        // An empty treasure pays nothing.
        Player.isCollectTreasure = true;
        Engine.RunFrames(2);
        Assert.Equal(gold + treasure.goldReward, GameServices.Wallet.GetCurrency("gold"));

        Synced();
        StartGame(dir);
        Assert.Equal(0, Player.treasure.amount);
        Assert.InRange(Player.treasure.timer, treasure.cooldown - 5, treasure.cooldown);
    }

    [Fact]
    public void ArenasFollowTheTrophiesBothWaysAndOnlyAFirstReachIsAnnounced()
    {
        StartGame();
        GameContext game = Contexts.sharedInstance.game;
        GameServices.Wallet.AddCurrency("trophy", 300);
        Engine.RunFrames(2);
        // Straight to the last arena, which has no next one.
        Assert.Equal((3, 0), (game.arena.currentLevel, game.arena.requiredTrophyForNextLevel));
        Assert.Equal(7, Contexts.sharedInstance.ui.newArenaUi.heart);
        Click(Shown<NewArenaPopup>(), "closeButton");

        // Losing trophies moves the player back down; reaching an arena again is not announced.
        GameServices.Wallet.SpendCurrency("trophy", 250);
        Engine.RunFrames(2);
        Assert.Equal((1, 100), (game.arena.currentLevel, game.arena.requiredTrophyForNextLevel));
        GameServices.Wallet.AddCurrency("trophy", 100);
        Engine.RunFrames(2);
        Assert.Equal(2, game.arena.currentLevel);
        Assert.False(Contexts.sharedInstance.ui.hasNewArenaUi);
        Assert.False(Menus.IsPresentingPopup<NewArenaPopup>());
    }
}
