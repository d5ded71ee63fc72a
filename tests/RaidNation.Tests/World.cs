using System;
using System.Collections;
using BrataRen.Framework.Core.EventSystem;
using BrataRen.RaidNation.Services;
using System.IO;
using System.Reflection;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Gives each test a fresh engine, emptied Entitas contexts, new game services and empty PlayerPrefs in a
/// folder of its own.
/// </summary>
static class World
{
    /// <param name="dir">The folder of an earlier start, to start again over its stored data.</param>
    public static string Fresh(string dir = null)
    {
        Engine.Reset();
        dir = dir ?? Path.Combine(Path.GetTempPath(), "raidnation-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        Application.persistentDataPath = dir;
        PlayerPrefs.path = Path.Combine(dir, "PlayerPrefs.txt");
        // Services keep the contexts they were made with, so the shared set is reset, not replaced.
        Contexts.sharedInstance.Reset();
        typeof(GameServices).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        // The game's static events outlive a start: the listeners of the services just dropped go with them.
        foreach (FieldInfo field in typeof(GameEvents).GetFields(BindingFlags.Public | BindingFlags.Static))
            ((IList)typeof(GameEvent).GetField("listeners", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(field.GetValue(null))).Clear();
        ((IDictionary)typeof(EventDispatcher).GetField("listeners", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
        return dir;
    }

    /// <summary>Runs frames in real time (so that the server can answer) until the condition holds.</summary>
    public static bool RunUntil(Func<bool> condition, int seconds = 20)
    {
        var until = DateTime.UtcNow.AddSeconds(seconds);
        while (!condition())
        {
            if (DateTime.UtcNow > until) return false;
            Engine.RunFrame();
            System.Threading.Thread.Sleep(5);
        }
        return true;
    }
}

/// <summary>
/// A test that starts the game as the scene does, from Main, against the stand-in server run in-process.
/// </summary>
public abstract class WithServer : IDisposable
{
    protected readonly NakamaServer.Server server = new NakamaServer.Server();

    protected WithServer()
    {
        server.Start(0);
        Environment.SetEnvironmentVariable("RAIDNATION_BACKEND", "http://127.0.0.1:" + server.Port);
    }

    public void Dispose()
    {
        server.Stop();
        Environment.SetEnvironmentVariable("RAIDNATION_BACKEND", null);
    }

    /// <summary>Creates the Main scene's start object, as the start program does.</summary>
    protected static void StartScene()
    {
        UnityEngine.SceneManagement.SceneManager.activeSceneName = "Main";
        UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Scenes/Main"));
    }

    /// <summary>Starts the bot editor scene over the stored data in dir, as the start program does, until it shows its menu.</summary>
    protected static string StartEditor(string dir)
    {
        World.Fresh(dir);
        UnityEngine.SceneManagement.SceneManager.activeSceneName = "BotEditor";
        UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Scenes/Editor"));
        Xunit.Assert.True(World.RunUntil(() => Game.Editor.Instance.GetAccount() != null && Contexts.sharedInstance.player.playerDataEntity != null
            && Game.Editor.Instance.menuManager.IsPresentingMenu<EditorMenu>()));
        return dir;
    }

    protected static bool InCamp()
    {
        return Main.Instance != null && Main.Instance.menuManager.IsPresentingMenu<BrataRen.MenuSystem.InGameMenu>();
    }

    protected static string StartGame(string dir = null)
    {
        dir = World.Fresh(dir);
        StartScene();
        Xunit.Assert.True(World.RunUntil(InCamp), "the camp was not reached");
        // Left until what the start queued has reached the server, as a player who stays a moment.
        Xunit.Assert.True(World.RunUntil(() => AppServices.DB.GetString("sync_queue", "[]") == "[]"));
        // And one frame more, so that what the camp's menus start in their Start is running.
        Engine.RunFrame();
        return dir;
    }
}
