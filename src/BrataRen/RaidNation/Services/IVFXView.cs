/*
 * Visual effect view that plays and reports its duration and whether it loops.
 */
using UnityEngine;

namespace BrataRen.RaidNation.Services
{
    public interface IVFXView
    {
        bool IsLoop();
        float GetDuration();
        void Play();
    }
}
