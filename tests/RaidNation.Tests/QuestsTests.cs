/*
 * Checks that game actions advance the player's quests, how collecting a quest pays its reward and
 * moves its chain on, and that quest state survives a restart. Quests and Quest read the quest
 * context. Field uses reflection to reach public or private fields of UI rows, Badge reads the HUD
 * counter, and Collect presses a row's button in the quests popup. Tests act through input,
 * command entities or the wallet, then run frames so the quest systems update before they assert.
 */
using System.Collections.Generic;
using System.Linq;
using BrataRen.MenuSystem;
using BrataRen.Prototype;
using BrataRen.RaidNation.Features.Quest;
using BrataRen.RaidNation.Services;
using DefaultNamespace;
using Game.Data.Export;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class QuestsTests : WithServer
{
    /// <summary>
    /// Inside this class, Game is the game context.
    /// </summary>
    static GameContext Game { get { return Contexts.sharedInstance.game; } }

    static PlayerEntity Player { get { return Contexts.sharedInstance.player.playerDataEntity; } }

    static QuestEntity[] Quests()
    {
        return Contexts.sharedInstance.quest.GetEntities(QuestMatcher.Quest);
    }

    /// <summary>The player's quest of the type (one a chain at a time).</summary>
    static QuestData Quest(string type)
    {
        // Single throws unless exactly one quest of the type exists.
        return Quests().Single(q => q.quest.data.questType == type).quest.data;
    }

    static object Field(object owner, string field)
    {
        // GetField returns null for an unknown name, so a wrong field name throws a
        // NullReferenceException here.
        return owner.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic
            | System.Reflection.BindingFlags.Public).GetValue(owner);
    }

    static T Shown<T>() where T : Component
    {
        return Object.FindObjectsOfType<T>().First(c => c.gameObject.activeInHierarchy);
    }

    /// <summary>The HUD badge's count, or 0 when it is hidden.</summary>
    static int Badge()
    {
        InGameMenu menu = Object.FindObjectsOfType<InGameMenu>().Single();
        // The text is parsed only while the badge is shown.
        return menu.questCollectBadge.activeSelf ? int.Parse(menu.questCollectText.text) : 0;
    }

    static int Completed()
    {
        // A quest counts while complete but not yet collected, the same set the badge is checked
        // against.
        return Quests().Count(q => q.quest.data.isComplete && !q.quest.data.isCollected);
    }

    /// <summary>Opens QuestsPopup from the HUD and presses the Collect button of the quest's row.</summary>
    static QuestsPopup Collect(string questId)
    {
        Object.FindObjectsOfType<InGameMenu>().Single().questsButton.onClick.Invoke();
        Engine.RunFrames(2);
        QuestsPopup popup = Shown<QuestsPopup>();
        // Rows are matched on their private _questId field.
        QuestElement row = popup.GetComponentsInChildren<QuestElement>().Single(r => (string)Field(r, "_questId") == questId);
        ((Button)Field(row, "collectButton")).onClick.Invoke();
        Engine.RunFrames(2);
        return popup;
    }

    [Fact]
    public void AWonBattleAdvancesThePlayWinKillAndCollectQuestsAndTheBadgeCountsTheCompleted()
    {
        StartGame();
        // Gold before the battle, so the gold won can be measured.
        double gold = GameServices.Wallet.GetCurrency("gold");
        // A new player's left swipe starts the tutorial's first battle.
        foreach (var p in new[] { new Vector3(4, 3), new Vector3(2, 3), new Vector3(-2, 3) })
        {
            Input.SetMouse(Camera.main.WorldToScreenPoint(p), true);
            Engine.RunFrames(2);
        }
        Input.SetMouse(Camera.main.WorldToScreenPoint(new Vector3(-2, 3)), false);
        Assert.True(World.RunUntil(() => Game.hasLoadBattle));
        Engine.RunFrame();
        // play_battle is counted as soon as the battle loads.
        Assert.Equal((1, true), (Quest("play_battle").current, Quest("play_battle").isComplete));
        Assert.Equal(0, Quest("win_battle").current);

        Assert.True(World.RunUntil(() => Game.hasBattleCompleted, 60), "the battle did not end");
        Engine.RunFrame();
        Assert.True(Game.battleCompleted.isWin);
        Assert.Equal((1, true), (Quest("win_battle").current, Quest("win_battle").isComplete));
        // kill_unit follows enemies killed, collect_gold the gold gained, and collect_trophy all
        // trophies held.
        Assert.Equal(Game.battleSession.data.amountOfKilledEnemyUnits, Quest("kill_unit").current);
        Assert.Equal((int)(GameServices.Wallet.GetCurrency("gold") - gold), Quest("collect_gold").current);
        Assert.Equal((int)GameServices.Wallet.GetCurrency("trophy"), Quest("collect_trophy").current);
        Assert.True(World.RunUntil(() => Object.FindObjectsOfType<BattleCompletedPopup>().Any(p => p.gameObject.activeInHierarchy), 10));
        Shown<BattleCompletedPopup>().GetComponentsInChildren<Button>().Single(b => b.name == "continueButton").onClick.Invoke();
        Engine.RunFrame();
        Assert.True(InCamp());
        // At least play_battle and win_battle are complete here.
        Assert.True(Completed() >= 2);
        Assert.Equal(Completed(), Badge());
    }

    [Fact]
    public void UpgradingSummoningEquippingAndHoldingCurrencyAdvanceTheirQuests()
    {
        StartGame();
        var wallet = GameServices.Wallet;
        // Single: the new player's camp holds one unit.
        string uid = Player.camp.units.Keys.Single();
        Assert.Equal(2, Quest("unlock_hero").current);

        // A summoned hero (spearmen, while the tutorial runs) is a third kind.
        wallet.AddCurrency("hero_currency", GameUtils.GetSummonCost());
        Contexts.sharedInstance.player.CreateEntity().isSummonCmd = true;
        Engine.RunFrames(2);
        Assert.Equal(3, Quest("unlock_hero").current);
        AppServices.TutorialService.SetCompletedAllSteps();

        // Nine upgrades take the hero to its max level 10.
        wallet.AddCurrency("meat", 1000000);
        wallet.AddCurrency("elixir", 1000000);
        for (int i = 0; i < 9; i++)
        {
            // One upgrade command per frame.
            Contexts.sharedInstance.player.CreateEntity().AddUpgradeUnitCmd(uid, Vector3.zero);
            Engine.RunFrame();
        }
        // One more frame lets the quest systems count the last upgrade.
        Engine.RunFrame();
        Assert.Equal(10, Player.playerUnits.units[uid].level);
        Assert.Equal((9, true), (Quest("upgrade_hero").current, Quest("upgrade_hero").isComplete));
        Assert.Equal((1, true), (Quest("max_out_hero").current, Quest("max_out_hero").isComplete));
        // reach_meat follows the meat still held after the upgrades.
        Assert.Equal((int)wallet.GetCurrency("meat"), Quest("reach_meat").current);

        // Three items auto-equipped fill its three slots.
        List<string> items = Enumerable.Range(0, 4).Select(i => GameUtils.AddItem("item1")).ToList();
        Game.CreateEntity().AddAutoEquipCmd(uid);
        Engine.RunFrame();
        Assert.Equal((1, true), (Quest("num_full_equipped_heroes").current, Quest("num_full_equipped_heroes").isComplete));

        // An item upgrade counts once it went through: not while its fodder's gold is missing.
        string spare = items.Single(i => !Player.items.dict[i].inUse);
        // With no gold the upgrade fails, and the quest stays at 0.
        wallet.SetCurrency("gold", 0);
        Game.CreateEntity().AddUpgradeItemsCmd(items[0], new List<string> { spare });
        Engine.RunFrame();
        Assert.Equal(0, Quest("upgrade_item").current);
        // 600 gold is enough for the upgrade to go through.
        wallet.AddCurrency("gold", 600);
        Game.CreateEntity().AddUpgradeItemsCmd(items[0], new List<string> { spare });
        Engine.RunFrame();
        Assert.Equal((1, true), (Quest("upgrade_item").current, Quest("upgrade_item").isComplete));

        // Reach quests follow the amount held; once reached they stay complete.
        double held = wallet.GetCurrency("gold");
        Assert.Equal(((int)held, true), (Quest("reach_gold").current, Quest("reach_gold").isComplete));
        wallet.SpendCurrency("gold", 500);
        Engine.RunFrame();
        // Spending lowers current but leaves the quest complete.
        Assert.Equal(((int)held - 500, true), (Quest("reach_gold").current, Quest("reach_gold").isComplete));

        // Trophies bring the next arena.
        wallet.AddCurrency("trophy", 100);
        Engine.RunFrames(2);
        Assert.Equal((2, true), (Quest("reach_arena").current, Quest("reach_arena").isComplete));
        // reach_trophy equals the 100 trophies added.
        Assert.Equal(100, Quest("reach_trophy").current);
    }

    [Fact]
    public void ACollectedQuestPaysItsRewardAndGivesWayToTheNextOfItsChainWhichARestartKeeps()
    {
        // The world folder is kept so the game can be restarted in it.
        string dir = StartGame();
        // A new player has the first quest of every chain.
        Assert.Equal(QuestHelper.GetChainTypes().OrderBy(c => c), Quests().Select(q => Config(q).chain).OrderBy(c => c));
        // Each quest is the first element of its chain.
        Assert.All(Quests(), q => Assert.Equal(QuestHelper.GetChainElements(Config(q).chain).Keys.First(), q.id.value));

        var wallet = GameServices.Wallet;
        wallet.AddCurrency("gold", 150);
        Engine.RunFrame();
        Assert.True(QuestHelper.GetQuestEntity("collect_gold_1") is QuestEntity first && first.quest.data.isComplete);
        // The badge is read before collecting, for the drop by one below.
        int badge = Badge();
        double meat = wallet.GetCurrency("meat");
        QuestsPopup popup = Collect("collect_gold_1");

        // Its meat is paid and the next of the chain starts from the 150 gold collected.
        Assert.Equal(meat + ConfigManager.GetConfigEntity("collect_gold_1").questConfig.collectAmount, wallet.GetCurrency("meat"));
        Assert.Null(QuestHelper.GetQuestEntity("collect_gold_1"));
        QuestEntity next = (QuestEntity)QuestHelper.GetQuestEntity("collect_gold_2");
        // The next quest carries over the 150 gold, against a goal of 1000.
        Assert.Equal((150, 1000, false), (next.quest.data.current, next.quest.data.goal, next.quest.data.isComplete));
        QuestElement row = popup.GetComponentsInChildren<QuestElement>().Single(r => (string)Field(r, "_questId") == "collect_gold_2");
        // The row shows progress as current/goal.
        Assert.Equal("150/1000", ((TMPro.TextMeshProUGUI)Field(row, "progressText")).text);
        Assert.Equal(badge - 1, Badge());

        // Progress past every later goal ends the chain.
        wallet.AddCurrency("meat", 1500);
        Engine.RunFrame();
        Collect("reach_meat_1");
        Assert.DoesNotContain(Quests(), q => Config(q).chain == "reach_meat");

        // Waits until the saved sync queue is empty, so every change has been sent before the
        // restart.
        Assert.True(World.RunUntil(() => AppServices.DB.GetString("sync_queue", "[]") == "[]"));
        var saved = Quests().ToDictionary(q => q.id.value, q => (q.quest.data.current, q.quest.data.isComplete));
        StartGame(dir);
        // Both sides are sorted by id, so only ids and values are compared.
        Assert.Equal(saved.OrderBy(p => p.Key), Quests().ToDictionary(q => q.id.value, q => (q.quest.data.current, q.quest.data.isComplete)).OrderBy(p => p.Key));
        Assert.Equal(Completed(), Badge());
    }

    [Fact]
    public void AChainsNextQuestFollowsItsFurthestQuest()
    {
        StartGame();
        // Two quests of one chain, the later one behind: the earlier one is past every goal, so the chain is done.
        ((QuestEntity)QuestHelper.GetQuestEntity("collect_gold_1")).quest.data.current = 1500;
        QuestEntity behind = Contexts.sharedInstance.quest.CreateEntity();
        behind.AddId("collect_gold_2");
        behind.AddQuest(new QuestData { questType = "collect_gold", current = 150, goal = 1000 });
        // Null means the chain has no next quest.
        Assert.Null(QuestHelper.GetNextElementFromChain("collect_gold"));
    }

    static QuestConfigComponent Config(QuestEntity quest)
    {
        return ConfigManager.GetConfigEntity(quest.id.value).questConfig;
    }
}
