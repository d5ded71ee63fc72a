/*
 * Wraps Unity's static Time values so callers read frame delta times and read or set the global
 * time scale through one service.
 */
using UnityEngine;

namespace BrataRen.RaidNation.Services
{
    public class TimeService
    {
        public TimeService()
        {
        }

        public float DeltaTime => Time.deltaTime;
        public float UnscaledDeltaTime => Time.unscaledDeltaTime;

        public float TimeScale
        {
            get => Time.timeScale;
            set => Time.timeScale = value;
        }
    }
}
