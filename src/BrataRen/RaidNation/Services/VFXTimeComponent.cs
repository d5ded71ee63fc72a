/*
 * Countdown for one effect: remaining seconds, service id, completion callback and an early-stop
 * flag.
 */
using System;
using Entitas;

namespace BrataRen.RaidNation.Services
{
    [Game]
    public class VFXTimeComponent : IComponent
    {
        public bool isForceStopped;
        public Action onComplete;
        public int id;
        public float time;
    }
}
