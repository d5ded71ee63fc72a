using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Small helpers: colours from hex strings and actions delayed by a number of frames.
/// </summary>
public static class Util
{
    private static FrameRunner runner;

    /// <summary>
    /// Reads "RRGGBB" or "RRGGBBAA" (no '#'); a missing alpha is opaque.
    /// </summary>
    public static Color HexToColor(string hex)
    {
        float r = byte.Parse(hex.Substring(0, 2), NumberStyles.HexNumber) / 255f;
        float g = byte.Parse(hex.Substring(2, 2), NumberStyles.HexNumber) / 255f;
        float b = byte.Parse(hex.Substring(4, 2), NumberStyles.HexNumber) / 255f;
        Color color = new Color(r, g, b);
        color.a = hex.Length >= 8 ? byte.Parse(hex.Substring(6, 2), NumberStyles.HexNumber) / 255f : 1f;
        return color;
    }

    /// <summary>
    /// Runs the action in the frame loop once the given number of frames has passed.
    /// </summary>
    public static void CallFrameDelayed(int frames, Action action)
    {
        if (runner == null)
        {
            runner = new GameObject("FrameRunner").AddComponent<FrameRunner>();
        }
        runner.Add(Time.frameCount + frames, action);
    }

    private class FrameRunner : MonoBehaviour
    {
        private readonly List<KeyValuePair<int, Action>> calls = new List<KeyValuePair<int, Action>>();

        public void Add(int frame, Action action)
        {
            calls.Add(new KeyValuePair<int, Action>(frame, action));
        }

        private void Update()
        {
            // Due calls are taken out first, so an action may schedule new calls.
            var due = calls.FindAll(call => call.Key <= Time.frameCount);
            calls.RemoveAll(call => call.Key <= Time.frameCount);
            foreach (var call in due)
            {
                call.Value();
            }
        }
    }
}
