/*
 * Adapts a ParticleSystem to IVFXView using its main module's loop flag and duration; Play leaves
 * the particle system untouched.
 */
using UnityEngine;

namespace BrataRen.RaidNation.Services
{
    public class ParticleVFXView : MonoBehaviour, IVFXView
    {
        [SerializeField] private ParticleSystem _particleSystem;

        public bool IsLoop()
        {
            return _particleSystem.main.loop;
        }

        public float GetDuration()
        {
            return _particleSystem.main.duration;
        }

        public void Play() {}
    }
}
