/*
 * Exercises the Entitas-generated event systems of the game and player contexts. Both are put into
 * one Feature that the tests execute by hand after each change. Recorder logs each callback as a
 * string so the order can be compared. OneShot removes its own listener from a holder entity
 * inside the callback, which changes the listener list while it is being walked.
 */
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
        // The entity carries both its added listener and its removed listener.
        unit.AddMovingListener(recorder);
        unit.AddMovingRemovedListener(recorder);
        // Each flag change is followed by its own Execute, so the added event and the removed
        // event come in separate passes.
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
        // Removing the component raises no level event, since the expected list ends at "level 2".
        player.RemovePlayerLevel();
        systems.Execute();

        Assert.Equal(new[] { "moving", "moving removed", "level 1", "level 2" }, recorder.calls);
    }

    /// <summary>Unsubscribes itself inside each callback, as a view that closes on the event does.</summary>
    class OneShot : IPlayerLevelListener, IPlayerInfoListener, INextBattleTimerRemovedListener
    {
        public readonly PlayerEntity holder;
        public readonly GameEntity gameHolder;
        public int calls;
        public OneShot(PlayerEntity holder, GameEntity gameHolder) { this.holder = holder; this.gameHolder = gameHolder; }
        /// <summary>
        /// Removes this listener from the list the event system is iterating at that moment.
        /// </summary>
        public void OnPlayerLevel(PlayerEntity entity, int level) { calls++; holder.RemovePlayerLevelListener(this); }
        public void OnPlayerInfo(PlayerEntity entity, string displayName, string avatarUrl) { calls++; holder.RemovePlayerInfoListener(this); }
        public void OnNextBattleTimerRemoved(GameEntity entity) { calls++; gameHolder.RemoveNextBattleTimerRemovedListener(this); }
    }

    [Fact]
    public void ListenersThatUnsubscribeInTheirCallbackLeaveTheOthersCalled()
    {
        World.Fresh();
        var contexts = Contexts.sharedInstance;
        var systems = new Feature();
        systems.Add(new GameEventSystems(contexts));
        systems.Add(new PlayerEventSystems(contexts));
        var listeners = new List<OneShot>();
        // Two holders with two listeners each make four listeners, each on three listener lists.
        for (int i = 0; i < 2; i++)
        {
            var holder = contexts.player.CreateEntity();
            var gameHolder = contexts.game.CreateEntity();
            for (int j = 0; j < 2; j++)
            {
                var listener = new OneShot(holder, gameHolder);
                // Each holder's list has two entries, so the first removing itself must not cause
                // the second to be skipped.
                holder.AddPlayerLevelListener(listener);
                holder.AddPlayerInfoListener(listener);
                gameHolder.AddNextBattleTimerRemovedListener(listener);
                listeners.Add(listener);
            }
        }

        var player = contexts.player.CreateEntity();
        player.AddPlayerLevel(2);
        player.AddPlayerInfo("Sir Aldric", "1");
        var timer = contexts.game.CreateEntity();
        timer.AddNextBattleTimer(10f);
        systems.Execute();
        // Removing the timer component is what raises the removed event.
        timer.RemoveNextBattleTimer();
        systems.Execute();

        // Exactly 3 calls means one per event: none skipped and none repeated.
        Assert.All(listeners, l => Assert.Equal(3, l.calls));
    }
}
