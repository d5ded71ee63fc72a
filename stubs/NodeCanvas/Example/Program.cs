// Example for the NodeCanvas stand-in: does a graph's part for the tree's five condition tasks
// (src/NodeCanvas/Tasks/Conditions) and no more. It creates each task, sets its parameters, enables it,
// checks it once a frame over six frames of the Unity stand-in's frame loop, sends the event CheckEvent
// waits for in frame 3, the event CheckEventValue waits for with its value in frame 3 and with another
// value in frame 5, and prints each answer.
using System;
using NodeCanvas.Framework;
using NodeCanvas.Tasks.Conditions;
using ParadoxNotion;
using UnityEngine;

static class Program
{
    static void Main()
    {
        UnityEngine.Random.InitState(1);
        var checkEvent = new CheckEvent { eventName = "Start" };
        var checkValue = new CheckEventValue<int> { eventName = "Score", value = 3 };
        var tasks = new ConditionTask[] { new DebugCondition(), new Probability { probability = 0.5f, maxValue = 1f }, new Timeout { timeout = 0.05f }, checkEvent, checkValue };
        foreach (ConditionTask t in tasks) t.Enable();
        for (int i = 0; i < 6; i++)
        {
            Engine.RunFrame();
            if (Time.frameCount == 3) { Console.WriteLine("frame 3: event START sent"); checkEvent.SendEvent(new EventData("START")); }
            if (Time.frameCount == 3) { Console.WriteLine("frame 3: event Score 3 sent"); checkValue.SendEvent(new EventData("Score", 3)); }
            if (Time.frameCount == 5) { Console.WriteLine("frame 5: event Score 4 sent"); checkValue.SendEvent(new EventData("Score", 4)); }
            foreach (ConditionTask t in tasks)
                Console.WriteLine("frame " + Time.frameCount + ": " + t.GetType().Name + " " + t.summaryInfo + " -> " + t.Check());
        }
    }
}
