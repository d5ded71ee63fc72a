using System.Collections.Generic;
using Xunit;

public class EventSystemsTests
{
    class Recorder : IMovingListener, IMovingRemovedListener, IPlayerLevelListener
    {
        public readonly List<string> calls = new List<string>();
        public void OnMoving(GameEntity entity) { calls.Add("moving"); }
        public void OnMovingRemoved(GameEntity entity) { calls.Add("moving removed"); }
        public void OnPlayerLevel(PlayerEntity entity, int level) { calls.Add("level " + level); }
    }

    [Fact]
    public void GeneratedListenersHearAddReplaceAndRemoveThroughTheEventSystems()
    {
        World.Fresh();
        var contexts = Contexts.sharedInstance;
        var systems = new Feature();
        systems.Add(new GameEventSystems(contexts));
        systems.Add(new PlayerEventSystems(contexts));
        var recorder = new Recorder();

        // Self events: the listener sits on the changed entity.
        var unit = contexts.game.CreateEntity();
        unit.AddMovingListener(recorder);
        unit.AddMovingRemovedListener(recorder);
        unit.isMoving = true;
        systems.Execute();
        unit.isMoving = false;
        systems.Execute();

        // Any events: the listener sits on another entity of the context.
        contexts.player.CreateEntity().AddPlayerLevelListener(recorder);
        var player = contexts.player.CreateEntity();
        player.AddPlayerLevel(1);
        systems.Execute();
        player.ReplacePlayerLevel(2);
        systems.Execute();
        player.RemovePlayerLevel();
        systems.Execute();

        Assert.Equal(new[] { "moving", "moving removed", "level 1", "level 2" }, recorder.calls);
    }
}
