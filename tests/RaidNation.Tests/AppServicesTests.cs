/*
 * Tests the start-up of the app services. Each test resets the world with World.Fresh, then calls
 * Start, which runs AppServices.Initialize on the frame loop. The tests then check four things:
 * that every service and every config table is in place, that stored values outlive a new
 * PersistencyService, that the tutorial records its step progress, and that the delete-data
 * callback clears stored state. Start is public and static, so other test classes can bring the
 * services up the same way.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BrataRen.Framework.Core.App;
using BrataRen.Framework.Core.EventSystem;
using BrataRen.Framework.Core.Persistency;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

public class AppServicesTests
{
    /// <summary>Starts the services as the game does, on the frame loop.</summary>
    public static int Start()
    {
        // Counts how often the completion callback fires during the two frames after Initialize.
        // The first test expects exactly 1, so a callback that is never called or is called twice
        // within those frames fails it.
        int callbacks = 0;
        AppServices.Initialize(() => callbacks++);
        Engine.RunFrames(2);
        return callbacks;
    }

    [Fact]
    public void InitializeRegistersEveryServiceAndLoadsAllConfigTables()
    {
        World.Fresh();
        Assert.Equal(1, Start());

        Assert.NotNull(AppServices.DB);
        Assert.NotNull(AppServices.Audio);
        Assert.NotNull(AppServices.User);
        Assert.NotNull(AppServices.Analytics);
        Assert.NotNull(AppServices.GDPR);
        Assert.NotNull(AppServices.TutorialService);
        Assert.NotNull(AppServices.Data);

        var entities = Contexts.sharedInstance.config.config.entities;
        string[] tables = Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources", "Data"), "*.json");
        // The count of JSON files pins the table set, so adding or removing a file under
        // Resources/Data needs this number changed too.
        Assert.Equal(14, tables.Length);
        // Every top-level key of every table must have become a config entity; the message names
        // the key and its file when one is missing.
        foreach (string table in tables)
            foreach (var row in JObject.Parse(File.ReadAllText(table)))
                Assert.True(entities.ContainsKey(row.Key), row.Key + " of " + Path.GetFileName(table));
    }

    [Fact]
    public void AValueSetThroughTheDatabaseSurvivesANewPersistencyService()
    {
        World.Fresh();
        Start();
        // The values are read back through a separately constructed PersistencyService, so the
        // checks pass only if the write reaches storage that a new instance reads.
        AppServices.DB.SetString("player_name", "Vel", true);
        AppServices.DB.SetInt("gold", 42, true);

        var reopened = new PersistencyService();
        Assert.Equal("Vel", reopened.GetString("player_name", null));
        Assert.Equal(42, reopened.GetInt("gold", 0));
        Assert.Null(reopened.GetString("missing", null));
    }

    [Fact]
    public void TutorialServiceWalksAGroupInOrderAndReportsItCompleted()
    {
        World.Fresh();
        Start();
        var tutorial = AppServices.TutorialService;
        var seen = new List<string>();
        // Each step_changed event records its step_id; a payload whose step_id is null is recorded
        // as null.
        GGEventHandler listener = (type, payload) => seen.Add((string)payload["step_id"]);
        EventDispatcher.AddEventListener("step_changed", listener);
        try
        {
            tutorial.TriggerGroup("farm_1");
            Assert.Equal("farm_1", tutorial.GetCurrentGroupId());
            tutorial.TriggerNextStep();
            Assert.False(tutorial.IsGroupCompleted("farm_1"));
            tutorial.TriggerNextStep();
        }
        finally
        {
            EventDispatcher.RemoveEventListener("step_changed", listener);
        }

        // TriggerGroup announces the first step and each TriggerNextStep announces the next one.
        // The call past the last step reports null, and only then is the group completed.
        Assert.Equal(new[] { "farm_1", "farm_2", null }, seen);
        Assert.True(tutorial.IsGroupCompleted("farm_1"));
        Assert.False(tutorial.IsGroupCompleted("farm_3"));
        // Completed steps are kept in persistence: a new service over the same storage knows them.
        Start();
        // Start runs again without World.Fresh, so the new TutorialService sees the same storage.
        Assert.True(AppServices.TutorialService.IsGroupCompleted("farm_1"));
    }

    [Fact]
    public void TheDeleteDataCallbackEmptiesTheStoredData()
    {
        World.Fresh();
        Start();
        AppServices.DB.SetString("sync_queue", "[]", true);
        PlayerPrefs.SetString("session", "token");

        // The callback is invoked directly. It must clear both PlayerPrefs and the DB entries, and
        // it must set hasGDPRRemoveCall.
        GGApp.Config.onDeleteDataFromDevice();

        Assert.False(PlayerPrefs.HasKey("session"));
        Assert.Null(AppServices.DB.GetString("sync_queue", null));
        Assert.True(AppServices.Data.hasGDPRRemoveCall);
    }
}
