/*
 * Adapts an Animator to IVFXView. The animator is disabled on Awake and started by enabling it in
 * Play, and the loop flag and duration come from the controller's first animation clip.
 */
using UnityEngine;

namespace BrataRen.RaidNation.Services
{
    public class AnimationVFXView : MonoBehaviour, IVFXView
    {
        [SerializeField] private Animator _animation;
        
        private void Awake()
        {
            _animation.enabled = false;
        }

        public bool IsLoop()
        {
            return _animation.runtimeAnimatorController.animationClips[0].isLooping;
        }

        public float GetDuration()
        {
            return _animation.runtimeAnimatorController.animationClips[0].length;
        }

        public void Play()
        {
            _animation.enabled = true;
        }
    }
}
