/*
 * Starts the game against a local server and checks the start-up chain into the camp, the HUD
 * values, and how a saved session is handled. Each test is checked on a second start, after the
 * bot editor, or after the server has lost its state or is down. Stopping and restarting a server
 * on the same port lets a test swap the backend under the game.
 */
using System;
using System.Linq;
using BrataRen.MenuSystem;
using BrataRen.RaidNation;
using BrataRen.RaidNation.Battle;
using BrataRen.RaidNation.Services;
using UnityEngine;
using Xunit;

public class StartTests : WithServer
{
    [Fact]
    public void MainGoesThroughTheStartUpChainToTheCamp()
    {
        // On a device where the bot editor ran first, the game still starts as a new player of its own.
        StartGame(StartEditor(World.Fresh()));

        Assert.True(GameServices.Backend.isAuthenticated);
        Assert.NotNull(GameServices.Backend.PlayerData);
        var contexts = Contexts.sharedInstance;
        Assert.NotNull(contexts.player.playerDataEntity);
        Assert.NotEmpty(contexts.game.GetEntities(GameMatcher.Building));
        Assert.NotEmpty(contexts.game.GetEntities(GameMatcher.UnitGroup));
        Assert.True(Main.Instance.menuManager.IsPresentingPopup<DisplayNamePopup>());
        HudShowsThePlayer();
    }

    /// <summary>The HUD's texts hold the player's values as soon as it shows, not only after a change.</summary>
    static void HudShowsThePlayer()
    {
        var wallet = GameServices.Wallet;
        var player = Contexts.sharedInstance.player;
        Func<string, string> text = name => GameObject.Find(name).GetComponent<TMPro.TextMeshProUGUI>().text;
        // Each HUD text must equal the value formatted from the live wallet, player or arena data
        // at first show.
        Assert.Equal(UIUtils.FormatNumber(wallet.GetCurrency("gold")), text("goldText"));
        Assert.Equal(UIUtils.FormatNumber(wallet.GetCurrency("meat")), text("meatText"));
        Assert.Equal(wallet.GetCurrency("trophy").ToString(), text("trophyText"));
        // The battle key text shows the token count over a fixed 30.
        Assert.Equal(wallet.GetCurrency("auto_battle_token") + "/30", text("battleKeyText"));
        Assert.Equal(player.playerDataEntity.playerLevel.level.ToString(), text("levelText"));
        Assert.Equal(Contexts.sharedInstance.game.arena.currentLevel.ToString(), text("arenaText"));
        Assert.Equal(BattleUtils.GetPlayerArmyPower().ToString(), text("armyPower"));
        Assert.Equal(player.playerInfo.displayName, text("nameText"));
        Assert.StartsWith("IN ", text("battleKeyTimerText"));
        // Levels start at 1, so level - 1 indexes xpToPass. The bar fills to xp divided by that
        // amount, for example 50 of 200 gives 0.25.
        int toPass = ConfigManager.GetConfigEntity("leveling_data").levelDataConfig.xpToPass[player.playerDataEntity.playerLevel.level - 1];
        Assert.Equal((float)player.playerDataEntity.xP.value / toPass, GameObject.Find("xpBar").GetComponent<UnityEngine.UI.Image>().fillAmount);
    }

    [Fact]
    public void ASecondStartRestoresTheSessionAndAForgottenAccountGetsANewOne()
    {
        string dir = StartGame();
        string first = GameServices.Backend.GetAccount().User.Id;

        // The bot editor running in between must not replace the saved player, so the account id
        // stays the same.
        StartGame(StartEditor(dir));
        Assert.Equal(first, GameServices.Backend.GetAccount().User.Id);
        HudShowsThePlayer();

        // A server that lost its state answers the saved session with 404: the game makes a new account.
        server.Stop();
        // The replacement server listens on the old port with no accounts, so the saved session is
        // rejected with 404.
        var fresh = new NakamaServer.Server();
        fresh.Start(server.Port);
        try
        {
            StartGame(dir);
            Assert.NotEqual(first, GameServices.Backend.GetAccount().User.Id);
        }
        finally
        {
            // Stopped in finally so the port is free even if an assertion failed.
            fresh.Stop();
        }
    }

    [Fact]
    public void WithTheServerDownTheConnectionErrorPopupRetriesOnceItIsBack()
    {
        // The port is kept so the server started later listens where the game keeps retrying.
        int port = server.Port;
        server.Stop();
        World.Fresh();
        StartScene();
        Assert.True(World.RunUntil(() => Main.Instance.menuManager.IsPresentingPopup<GenericPopup>()));
        // With no server, start-up stops at the error popup and never reaches the camp.
        Assert.False(InCamp());

        var back = new NakamaServer.Server();
        back.Start(port);
        try
        {
            // OK retries the connection, which now succeeds and carries the start on into the
            // camp.
            GameObject.Find("okButton").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
            Assert.True(World.RunUntil(InCamp));
        }
        finally
        {
            back.Stop();
        }
    }
}
