/*
 * Checks two engine pieces in a fresh world: loading a config table from Resources into the config
 * context, and generated event systems driven by the frame loop. Runner is a MonoBehaviour whose
 * Update calls Execute and then Cleanup. PositionRecorder keeps every position its listener hears,
 * in order.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;
using Xunit;

public class EngineAndConfigTests
{
    [Fact]
    public void ConfigManagerLoadsATableFromResourcesIntoTheConfigContext()
    {
        World.Fresh();
        ConfigManager.LoadFile("Data/BuildingData");

        var config = Contexts.sharedInstance.config;
        Assert.True(config.hasConfig);
        Assert.NotEmpty(config.config.entities);
        foreach (var pair in config.config.entities)
        {
            // Every config entity is keyed by its own id.
            Assert.Equal(pair.Key, pair.Value.id.value);
            Assert.NotEmpty(pair.Value.GetComponents());
        }
    }

    class Runner : MonoBehaviour
    {
        public Systems systems;
        /// <summary>
        /// Execute runs before Cleanup on every frame.
        /// </summary>
        void Update() { systems.Execute(); systems.Cleanup(); }
    }

    class PositionRecorder : IPositionListener
    {
        public readonly List<Vector3> seen = new List<Vector3>();
        public void OnPosition(GameEntity entity, Vector3 value) { seen.Add(value); }
    }

    [Fact]
    public void AFeatureOfTheTreeRunsOnTheFrameLoop()
    {
        World.Fresh();
        var contexts = Contexts.sharedInstance;
        var runner = new GameObject("Runner").AddComponent<Runner>();
        runner.systems = new GameEventSystems(contexts);
        var recorder = new PositionRecorder();
        var entity = contexts.game.CreateEntity();
        entity.AddPositionListener(recorder);

        entity.AddPosition(new Vector3(1, 2, 0));
        Engine.RunFrames(2);
        entity.ReplacePosition(new Vector3(3, 4, 0));
        Engine.RunFrame();

        // The add is heard once across two frames and the replace once, with no repeats.
        Assert.Equal(new[] { new Vector3(1, 2, 0), new Vector3(3, 4, 0) }, recorder.seen);
    }
}
