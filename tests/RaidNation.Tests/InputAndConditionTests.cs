/*
 * Tests mouse input turned into finger entities and checks NodeCanvas condition tasks over a run
 * of frames. InputKinds lists the input context's entities in creation order, each by the finger
 * component it holds ("?" if none). The condition test fixes the frame rate and seeds Random,
 * steps six frames, and records each task's answer per frame. It restores the frame rate
 * afterwards.
 */
using System.Collections.Generic;
using System.Linq;
using NodeCanvas.Framework;
using NodeCanvas.Tasks.Conditions;
using ParadoxNotion;
using UnityEngine;
using Xunit;

public class InputAndConditionTests
{
    static List<string> InputKinds()
    {
        return Contexts.sharedInstance.input.GetEntities()
            .OrderBy(e => e.creationIndex)
            .Select(e => e.hasFingerDown ? "down" : e.hasFingerSet ? "set" : e.hasFingerUp ? "up" : "?")
            .ToList();
    }

    [Fact]
    public void InputControllerTurnsAPressDragAndReleaseIntoFingerEntities()
    {
        World.Fresh();
        // The first frame lets the controller start before any input is given.
        new GameObject("Game").AddComponent<InputController>();
        Engine.RunFrame();

        Input.SetMouse(new Vector2(100, 100), true);
        Engine.RunFrame();
        // The drag keeps y and moves 200 pixels to the right.
        Input.SetMouse(new Vector2(300, 100), true);
        Engine.RunFrame();
        Input.SetMouse(new Vector2(300, 100), false);
        Engine.RunFrame();

        Assert.Equal(new[] { "down", "set", "set", "up" }, InputKinds());
        var set = Contexts.sharedInstance.input.GetEntities().Where(e => e.hasFingerSet).OrderBy(e => e.creationIndex).Last();
        // Dragging right in screen space must raise the finger's world X above its start.
        Assert.True(set.fingerSet.finger.GetWorldPosition().x > set.fingerSet.finger.GetStartWorldPosition().x);
    }

    [Fact]
    public void ConditionTasksAnswerOverFramesAsTheirCodeSays()
    {
        World.Fresh();
        // Fixes the frame time at 0.1 s; reset to -1 after the loop so later tests are not
        // affected.
        Application.targetFrameRate = 10;
        // Seeded so the probability tasks give the same answers on every run.
        Random.InitState(1);
        var timeout = new Timeout { timeout = 0.25f };
        var check = new CheckEvent { eventName = "Start" };
        var checkValue = new CheckEventValue<int> { eventName = "Score", value = 3 };
        var never = new Probability { probability = 0f, maxValue = 1f };
        var always = new Probability { probability = 1f, maxValue = 1f };
        var tasks = new ConditionTask[] { timeout, check, never, always, new DebugCondition(), checkValue };
        // Tasks are enabled before their first Check.
        foreach (var t in tasks) t.Enable();

        var timeoutAnswers = new List<bool>();
        var eventAnswers = new List<bool>();
        var valueAnswers = new List<bool>();
        for (int frame = 1; frame <= 6; frame++)
        {
            Engine.RunFrame();
            // "START" differs in case from the task's "Start", and the answer at frame 3 shows it
            // still matches.
            if (frame == 3) check.SendEvent(new EventData("START"));
            // Value 3 at frame 3 equals the task's value; 5 at frame 5 does not.
            if (frame == 3 || frame == 5) checkValue.SendEvent(new EventData("score", frame));
            timeoutAnswers.Add(timeout.Check());
            eventAnswers.Add(check.Check());
            valueAnswers.Add(checkValue.Check());
            Assert.False(never.Check());
            Assert.True(always.Check());
        }
        Application.targetFrameRate = -1;

        // 0.1 s per checked frame: true once the count reaches the timeout, then it starts over.
        Assert.Equal(new[] { false, false, false, true, false, false }, timeoutAnswers);
        // The event is answered for one frame only.
        Assert.Equal(new[] { false, false, true, false, false, false }, eventAnswers);
        // Only the event whose value equals the task's (3, not 5) is answered.
        Assert.Equal(new[] { false, false, true, false, false, false }, valueAnswers);
        // tasks[4] is the DebugCondition, checked after the loop.
        Assert.True(tasks[4].Check());
    }
}
