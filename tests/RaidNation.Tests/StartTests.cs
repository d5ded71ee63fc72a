using System;
using System.Linq;
using BrataRen.MenuSystem;
using BrataRen.RaidNation;
using BrataRen.RaidNation.Services;
using UnityEngine;
using Xunit;

public class StartTests : WithServer
{
    [Fact]
    public void MainGoesThroughTheStartUpChainToTheCamp()
    {
        StartGame();

        Assert.True(GameServices.Backend.isAuthenticated);
        Assert.NotNull(GameServices.Backend.PlayerData);
        var contexts = Contexts.sharedInstance;
        Assert.NotNull(contexts.player.playerDataEntity);
        Assert.NotEmpty(contexts.game.GetEntities(GameMatcher.Building));
        Assert.NotEmpty(contexts.game.GetEntities(GameMatcher.UnitGroup));
        Assert.True(Main.Instance.menuManager.IsPresentingPopup<DisplayNamePopup>());
    }

    [Fact]
    public void ASecondStartRestoresTheSessionAndAForgottenAccountGetsANewOne()
    {
        string dir = StartGame();
        string first = GameServices.Backend.GetAccount().User.Id;

        StartGame(dir);
        Assert.Equal(first, GameServices.Backend.GetAccount().User.Id);

        // A server that lost its state answers the saved session with 404: the game makes a new account.
        server.Stop();
        var fresh = new NakamaServer.Server();
        fresh.Start(server.Port);
        try
        {
            StartGame(dir);
            Assert.NotEqual(first, GameServices.Backend.GetAccount().User.Id);
        }
        finally
        {
            fresh.Stop();
        }
    }

    [Fact]
    public void WithTheServerDownTheConnectionErrorPopupRetriesOnceItIsBack()
    {
        int port = server.Port;
        server.Stop();
        World.Fresh();
        StartScene();
        Assert.True(World.RunUntil(() => Main.Instance.menuManager.IsPresentingPopup<GenericPopup>()));
        Assert.False(InCamp());

        var back = new NakamaServer.Server();
        back.Start(port);
        try
        {
            GameObject.Find("okButton").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
            Assert.True(World.RunUntil(InCamp));
        }
        finally
        {
            back.Stop();
        }
    }
}
