/*
 * Plays battles end to end through simulated input. Finger turns a world point into a screen
 * position through the main camera, sets the mouse and runs two frames, so a sequence of Finger
 * calls makes a swipe or a tap. Starting from a new player's camp (StartGame), a left swipe starts
 * the tutorial's first battle against a fixed opponent. The tests then follow speed-up, rewards,
 * projectiles, gold drops, losses, auto battle and listener clean-up by reading the ECS contexts
 * and the wallet. World.RunUntil waits on a condition and returns false on timeout, which each
 * test asserts against.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Entitas;
using BrataRen.MenuSystem;
using BrataRen.RaidNation;
using BrataRen.RaidNation.Battle;
using BrataRen.RaidNation.Services;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BattleTests : WithServer
{
    static GameContext Game { get { return Contexts.sharedInstance.game; } }

    static PlayerEntity Player { get { return Contexts.sharedInstance.player.playerDataEntity; } }

    static ConfigEntity Rewards { get { return ConfigManager.GetConfigEntity("rewards"); } }

    /// <summary>
    /// Returns a double, so the reward checks compare doubles against integer config amounts.
    /// </summary>
    static double Wallet(string id)
    {
        return GameServices.Wallet.GetCurrency(id);
    }

    static bool Showing<T>() where T : Menu
    {
        // Counts a menu as showing whether it is presented as a full menu or as a popup.
        return Main.Instance.menuManager.IsPresentingMenu<T>() || Main.Instance.menuManager.IsPresentingPopup<T>();
    }

    static void Finger(Vector3 world, bool down)
    {
        // Each call is one input sample held for two frames, so the input systems see the press
        // state before the next sample.
        Input.SetMouse(Camera.main.WorldToScreenPoint(world), down);
        Engine.RunFrames(2);
    }

    /// <summary>A new player's left swipe over empty camp ground, the way the tutorial starts the first battle.</summary>
    static void SwipeToTheFirstBattle()
    {
        // While the finger is held it moves from x 4 through x 2 to x -2, a leftward drag of 6
        // world units at height 3, and then lifts.
        Finger(new Vector3(4, 3), true);
        Finger(new Vector3(2, 3), true);
        Finger(new Vector3(-2, 3), true);
        Finger(new Vector3(-2, 3), false);
        Assert.True(World.RunUntil(() => Showing<FightPopup>()), "the battle did not start");
        // The first battle of a new player is always against this opponent, so a different name
        // means a different battle was loaded.
        Assert.Equal("Bandit Scouts", Game.loadBattle.data.opponentName);
    }

    static GameEntity[] Units(IMatcher<GameEntity> side)
    {
        // Matches entities that carry both the Unit component and the given side component.
        return Game.GetEntities(GameMatcher.AllOf(GameMatcher.Unit, side));
    }

    static Button Named(string name)
    {
        // A name that matches nothing makes Find return null, so GetComponent throws instead of
        // returning a missing button.
        return GameObject.Find(name).GetComponent<Button>();
    }

    [Fact]
    public void AFirstSwipeFightsTheNpcAtDoubleSpeedToAWinWhoseRewardsReachTheWallet()
    {
        StartGame();
        double gold = Wallet("gold"), trophy = Wallet("trophy"), tokens = Wallet("auto_battle_token");
        int xp = Player.xP.value;
        SwipeToTheFirstBattle();

        // Invoking onClick skips the UI raycast; the one frame after it lets the speed-up take
        // effect.
        Named("speedUpButton/button").onClick.Invoke();
        Engine.RunFrame();
        Assert.Equal(2f, Time.timeScale);
        // The speed-up choice is persisted under battle_speed_up, not only applied to
        // Time.timeScale.
        Assert.True(AppServices.DB.GetBool("battle_speed_up", false));
        Assert.True(World.RunUntil(() => Showing<BattleCompletedPopup>(), 60), "the battle did not end");

        var result = Contexts.sharedInstance.ui.battleCompletedUi;
        Assert.True(result.isWin);
        // Dead enemies still appear in Units here, so this sums every enemy's drop. For example,
        // an onVictory of 10 plus two enemies dropping 5 each makes an expected 20.
        int dropped = Units(GameMatcher.Enemy).Sum(u => u.GetConfigEntity().dropGoldConfig.amount);
        Assert.Equal(Rewards.goldRewardConfig.onVictory + dropped, result.rewards.gold);
        Assert.Equal(gold + result.rewards.gold, Wallet("gold"));
        Assert.Equal(trophy + Rewards.trophyRewardConfig.win, Wallet("trophy"));
        // These two are compared as absolute values, so a new player must start with none of
        // either currency.
        Assert.Equal(Rewards.heroCurrencyRewardConfig.win, Wallet("hero_currency"));
        Assert.Equal(Rewards.elixirRewardConfig.win, Wallet("elixir"));
        Assert.Equal(tokens + result.rewards.token, Wallet("auto_battle_token"));
        Assert.Equal(ConfigManager.GetConfigEntity("leveling_data").levelDataConfig.xpOnWin[0], result.rewards.xp);
        Assert.Equal(xp + result.rewards.xp, Player.xP.value);
        // The tutorial's chest for a new player.
        Assert.Equal("small_chest", result.rewards.chest);
        Assert.Single(Game.GetEntities(GameMatcher.Chest));
        var r = result.rewards;
        // The expected number of visible reward rows is one per non-zero amount among xp, gold,
        // trophy, token, heroCurrency and elixir, plus one more row, plus one per item. For
        // example, with xp and gold only and no items, 3 children of rewardContainer must be
        // active.
        int rows = new long[] { r.xp, r.gold, r.trophy, r.token, r.heroCurrency, r.elixir }.Count(n => n != 0) + 1 + (r.items == null ? 0 : r.items.Count);
        // Enumerating a Transform yields its children, so this counts the active rows directly
        // under rewardContainer.
        Assert.Equal(rows, GameObject.Find("rewardContainer").transform.Cast<Transform>().Count(t => t.gameObject.activeSelf));

        Named("continueButton").onClick.Invoke();
        Engine.RunFrame();
        Assert.True(InCamp());
        Assert.False(Game.hasBattleSession);
        // Leaving the battle must reset the 2x speed set earlier back to 1.
        Assert.Equal(1f, Time.timeScale);
        Assert.Empty(Units(GameMatcher.Enemy));
        Assert.Empty(Units(GameMatcher.Ally));
        // Back in camp, each unit of the camp must again have exactly one unit group entity.
        Assert.Equal(Player.camp.units.Count, Game.GetEntities(GameMatcher.UnitGroup).Length);
        // The pan back to camp, which drops the chest won.
        Assert.True(World.RunUntil(() => !Game.hasMoveToArea, 5));
        // Checked only after the move-to-area has finished, so this is the camera's resting camp
        // position.
        Assert.Equal(new Vector3(0, 0, -10), Game.cameraEntity.position.value);
        Assert.True(Game.GetEntities(GameMatcher.Chest)[0].chest.isDropped);
    }

    [Fact]
    public void AnArchersProjectileFliesToAFootSoldierAndHitsIt()
    {
        StartGame();
        SwipeToTheFirstBattle();
        GameEntity[] wave = null;
        // Waits until any normal projectile exists and keeps that batch; its owner must be an
        // enemy ranged attacker.
        Assert.True(World.RunUntil(() => (wave = Game.GetEntities(GameMatcher.NormalProjectile)).Length > 0, 30));
        GameEntity archer = wave[0].projectile.owner;
        Assert.True(archer.isEnemy && archer.isRangedAttack);
        // A second arrow of the same archer landing with the first, as the split shots of a multi-target attack do.
        GameEntity twin = Game.CreateEntity();
        twin.AddPosition(wave[0].position.value);
        twin.AddProjectile(archer, wave[0].projectile.startPosition, wave[0].projectile.targetPosition, wave[0].projectile.timer);
        twin.isNormalProjectile = true;
        wave = wave.Append(twin).ToArray();
        double health = Units(GameMatcher.Ally).Sum(u => u.health.value);

        // Each arrow removes one archer's damage, and the check rounds to 3 decimals. For example,
        // two arrows of damage 4 must lower the allies' total health by 8; any other hit in this
        // window would break the sum.
        Assert.True(World.RunUntil(() => wave.All(p => !p.isEnabled), 5));
        // Each arrow of the volley landed on a foot soldier, taking one archer's damage off.
        Assert.Equal(health - wave.Length * archer.attacker.damage, Units(GameMatcher.Ally).Sum(u => u.health.value), 3);
    }

    [Fact]
    public void TheCameraWaitsAtTheBattleAreaWhileTheCloudsPartForTheFight()
    {
        StartGame();
        // least keeps the smallest camera x seen, so a camera that overshoots to the left of the
        // battle area while the clouds part fails the final check.
        float x = Constants.Game.BATTLE_AREA_ORIGIN.x, least = x;
        Finger(new Vector3(4, 3), true);
        Finger(new Vector3(-2, 3), true);
        Finger(new Vector3(-2, 3), false);
        // Exact float equality, so the camera must settle exactly on the battle area's x, not
        // merely near it.
        Assert.True(World.RunUntil(() => Game.cameraEntity.position.value.x == x, 5));
        Assert.True(World.RunUntil(() => { least = Mathf.Min(least, Game.cameraEntity.position.value.x); return Showing<FightPopup>(); }));
        Assert.Equal(x, least);
    }

    [Fact]
    public void AnEnemyArmyKeepsItsPickedLevelsAndOnlyLevelsItsTypesHave()
    {
        StartGame();
        // Builds a balance over levels 1 to 10. In the first table only level 3 gets the inherent
        // value and every other level gets 0; the second table gives every level the same weight.
        // The first and last arguments stay 0 and 0.1.
        Func<float, float, EnemySpawnBalance> balance = (inherent, weight) => new EnemySpawnBalance(0,
            Enumerable.Range(1, 10).ToDictionary(l => l, l => l == 3 ? inherent : 0), Enumerable.Range(1, 10).ToDictionary(l => l, l => weight), 0.1f);
        // Power comes from the Stat service and is truncated to long, the type of GetEnemyUnitIds'
        // target.
        Func<string, int, long> power = (id, level) => (long)GameServices.Stat.GetPower(id, level, null);

        // The only level owned is picked; what is left of the target is too little for any unit.
        var army = balance(0, 1).GetEnemyUnitIds(power("foot_soldiers", 5) + 1,
            new Dictionary<string, List<PlayerUnitData>> { ["foot_soldiers"] = new List<PlayerUnitData> { new PlayerUnitData(5, 1) } });
        // The target is the level-5 foot soldiers' power plus 1, so after that unit is picked only
        // 1 is left, which is less than any unit costs.
        Assert.Equal(new[] { Tuple.Create("foot_soldiers", 5) }, army);

        // Levels up to the foot soldiers' are added to the treasure chest too, though its max level is 1.
        army = balance(1, 0).GetEnemyUnitIds(power("foot_soldiers", 3) + 1, new Dictionary<string, List<PlayerUnitData>>
        {
            ["foot_soldiers"] = new List<PlayerUnitData> { new PlayerUnitData(3, 1) },
            ["treasure_chest"] = new List<PlayerUnitData> { new PlayerUnitData(1, 1) },
        });
        // Sorted by id because the order of the returned army is not part of what is checked.
        Assert.Equal(new[] { Tuple.Create("foot_soldiers", 3), Tuple.Create("treasure_chest", 1) }, army.OrderBy(u => u.Item1));
    }

    [Fact]
    public void AnArcherAtZeroHealthDiesAndDropsItsGoldWhichATapCollects()
    {
        StartGame();
        SwipeToTheFirstBattle();
        GameEntity coin = null;
        Assert.True(World.RunUntil(() => (coin = Game.GetEntities(GameMatcher.DroppedGold).FirstOrDefault()) != null, 60));
        GameEntity dead = Units(GameMatcher.Enemy).First(u => u.isDead);
        // The killed unit stays in the context with the Dead flag and health exactly 0, and its
        // config's drop amount is what the coin carries.
        Assert.Equal(0, dead.health.value);
        Assert.Equal(dead.GetConfigEntity().dropGoldConfig.amount, coin.droppedGold.amount);
        Assert.True(Game.battleSession.data.amountOfKilledEnemyUnits >= 1);

        // Once the coin has landed, the player taps it.
        Engine.RunFrames(70);
        // Guards against the battle ending during those 70 frames, which would make the tap below
        // test nothing.
        Assert.True(Game.isBattleActive, "the battle ended before the tap");
        // The coin's view controller gives its world position, which Finger converts to the
        // screen.
        Finger(coin.view.controller.position, true);
        Finger(coin.view.controller.position, false);
        Assert.True(coin.isCollect);
        Assert.Equal(coin.droppedGold.amount, Game.battleSession.data.collectedGold);
        Assert.True(World.RunUntil(() => !coin.isEnabled, 5));
    }

    [Fact]
    public void ALostBattleKeepsTheTrophiesTakenAtItsStartAndPaysTheLossRewards()
    {
        StartGame();
        GameServices.Wallet.AddCurrency("trophy", 25);
        double gold = Wallet("gold");
        SwipeToTheFirstBattle();
        // Checked before the fight has even been played: the loss's trophy change is already in
        // the wallet once the battle starts, and it stays unchanged after the loss.
        Assert.Equal(25 + Rewards.trophyRewardConfig.lose, Wallet("trophy"));

        // Every foot soldier falls at the start of the fight.
        Assert.True(World.RunUntil(() => Units(GameMatcher.Ally).All(u => u.hasHealth), 10));
        // Each ally takes a single hit from a null source of its max health plus 1, more than it
        // can have, so all of them fall at once.
        foreach (GameEntity ally in Units(GameMatcher.Ally))
            ally.AddDamage(new List<Tuple<GameEntity, double>> { Tuple.Create((GameEntity)null, ally.health.maxValue + 1) });
        // Only after the damage is dealt does the loss popup appear, so the lost battle results
        // from the allies falling.
        Assert.True(World.RunUntil(() => Showing<BattleCompletedPopup>(), 10));

        var result = Contexts.sharedInstance.ui.battleCompletedUi;
        Assert.False(result.isWin);
        Assert.All(Units(GameMatcher.Ally), u => Assert.True(u.isDead && u.health.value == 0));
        Assert.Equal(25 + Rewards.trophyRewardConfig.lose, Wallet("trophy"));
        Assert.Equal(gold + Rewards.goldRewardConfig.onLoss, Wallet("gold"));
        Assert.Equal(Rewards.heroCurrencyRewardConfig.lose, Wallet("hero_currency"));
        Assert.Equal(ConfigManager.GetConfigEntity("leveling_data").levelDataConfig.xpOnLoss[0], result.rewards.xp);
        Assert.Null(result.rewards.chest);
        // A loss gives no chest, neither in the rewards nor as an entity in the context.
        Assert.Empty(Game.GetEntities(GameMatcher.Chest));
        // Only a win ends the tutorial's first match.
        Assert.True(GameServices.TutorialManager.IsFirstMatch());
    }

    [Fact]
    public void AutoBattleStartsABattleOnItsTimerWhileTokensLastAndSwitchesOffWithout()
    {
        StartGame();
        // The HUD's auto button (hidden by the menu at its start).
        Button auto = GameObject.Find("InGameMenu").transform.Find("autoBattleButton").GetComponent<Button>();
        // With no tokens the player has auto battle on at first, and within 10 it switches itself
        // off without ever issuing an enter-battle command.
        auto.onClick.Invoke();
        Assert.True(Player.isAutoBattleEnabled);
        Assert.True(World.RunUntil(() => !Player.isAutoBattleEnabled, 10));
        Assert.False(Game.isEnterBattleCmd);

        GameServices.Wallet.AddCurrency("auto_battle_token", 1);
        auto.onClick.Invoke();
        // After a token is added, 150 frames are still too few for the auto battle timer. The next
        // wait of up to 5 sees it fire, spend the only token and flag the command as auto-battled.
        Engine.RunFrames(150);
        Assert.False(Game.isEnterBattleCmd);
        Assert.True(World.RunUntil(() => Game.isEnterBattleCmd, 5));
        Assert.True(Game.enterBattleCmdEntity.isAutoBattled);
        Assert.Equal(0, Wallet("auto_battle_token"));
        Assert.True(World.RunUntil(() => Showing<FightPopup>()));
    }

    [Fact]
    public void ADestroyedSpeedUpButtonTakesItsListenerEntityWithIt()
    {
        StartGame();
        SwipeToTheFirstBattle();
        UnityEngine.Object.Destroy(UnityEngine.Object.FindObjectOfType<UISpeedUpButton>().gameObject);
        // The destroyed object is gone after one frame, and its SpeedUpListener entity must have
        // been removed with it.
        Engine.RunFrame();
        Assert.Empty(Game.GetEntities(GameMatcher.SpeedUpListener));
    }
}
