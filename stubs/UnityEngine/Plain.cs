// Stand-in for Unity's rendering, animation, audio, particle and canvas types the game touches: plain
// holders that keep what is set (Animator parameters, renderer sprite/color/material, audio play state,
// particle settings, canvas sorting). Names hash to stable ids (Animator.StringToHash, Shader.PropertyToID,
// SortingLayer.NameToID). A blank Animator has a blank controller with one blank clip (length 0).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    internal static class NameHash
    {
        // FNV-1a: stable across runs.
        internal static int Of(string s)
        {
            unchecked
            {
                uint h = 2166136261;
                foreach (char c in s ?? "") { h ^= c; h *= 16777619; }
                return (int)h;
            }
        }
    }

    public class AnimationClip : Object
    {
        public float length { get; set; }
        public bool isLooping { get; set; }
    }

    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips { get; set; } = { new AnimationClip { name = "Blank" } };
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<int, object> parameters = new Dictionary<int, object>();
        readonly HashSet<int> triggers = new HashSet<int>();
        public RuntimeAnimatorController runtimeAnimatorController { get; set; } = new RuntimeAnimatorController { name = "Blank" };
        public bool isInitialized { get { return isActiveAndEnabled && runtimeAnimatorController != null; } }
        public bool isPlaying { get; private set; } = true;
        public string currentState { get; private set; }

        public static int StringToHash(string name) { return NameHash.Of(name); }
        public void SetBool(int id, bool value) { parameters[id] = value; }
        public void SetFloat(int id, float value) { parameters[id] = value; }
        public void SetTrigger(string name) { SetTrigger(StringToHash(name)); }
        public void SetTrigger(int id) { triggers.Add(id); }
        public void Play(string stateName, int layer, float normalizedTime) { currentState = stateName; isPlaying = true; }
        public void StartPlayback() { isPlaying = true; }
        public void StopPlayback() { isPlaying = false; }
    }

    public class Sprite : Object
    {
    }

    public class Font : Object { }

    public class Shader : Object
    {
        public static int PropertyToID(string name) { return NameHash.Of(name); }
    }

    public class Material : Object
    {
        readonly Dictionary<int, object> props = new Dictionary<int, object>();
        public Material() { }
        public Material(Material source) { shader = source.shader; color = source.color; name = source.name; foreach (var kv in source.props) props[kv.Key] = kv.Value; }
        public Shader shader { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public sealed class MaterialPropertyBlock
    {
        internal readonly Dictionary<int, object> props = new Dictionary<int, object>();
        public void SetFloat(int id, float value) { props[id] = value; }
    }

    public class Renderer : Component
    {
        Material _shared;
        readonly Dictionary<int, object> block = new Dictionary<int, object>();
        public Material sharedMaterial { get { return _shared; } set { _shared = value; } }
        // Reading material gives this renderer its own copy, as in Unity.
        public Material material
        {
            // The copy is recognized only by the " (Instance)" name suffix. If this renderer is
            // given a material that already carries that suffix, such as another renderer's
            // instance, reading material returns that same shared object, whereas Unity would give
            // this renderer its own copy.
            get { if (_shared != null && !_shared.name.EndsWith(" (Instance)")) _shared = new Material(_shared) { name = _shared.name + " (Instance)" }; return _shared; }
            set { _shared = value; }
        }
        public void GetPropertyBlock(MaterialPropertyBlock properties) { properties.props.Clear(); foreach (var kv in block) properties.props[kv.Key] = kv.Value; }
        public void SetPropertyBlock(MaterialPropertyBlock properties) { block.Clear(); if (properties != null) foreach (var kv in properties.props) block[kv.Key] = kv.Value; }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool isPlaying { get; private set; }
        /// <summary>
        /// time changes only when set or when Play resets it to 0. Unity advances it while the clip
        /// plays.
        /// </summary>
        public float time { get; set; }
        // The clips PlayOneShot was asked to play, in order.
        public List<AudioClip> oneShots { get; } = new List<AudioClip>();
        public void Play() { isPlaying = true; time = 0f; }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
        public void UnPause() { isPlaying = true; }
        public void PlayOneShot(AudioClip clip, float volumeScale) { oneShots.Add(clip); }
    }

    public class ParticleSystem : Component
    {
        bool _loop = true;
        float _duration = 5f;
        public MainModule main { get { return new MainModule(this); } }

        public struct MainModule
        {
            readonly ParticleSystem ps;
            internal MainModule(ParticleSystem ps) { this.ps = ps; }
            public bool loop { get { return ps._loop; } set { ps._loop = value; } }
            public float duration { get { return ps._duration; } set { ps._duration = value; } }
        }
    }

    public sealed class Canvas : Behaviour
    {
        public bool overrideSorting { get; set; }
        public int sortingOrder { get; set; }
        public int sortingLayerID { get; set; }
    }

    public sealed class CanvasRenderer : Component
    {
    }

    public struct SortingLayer
    {
        public static int NameToID(string name) { return name == "Default" ? 0 : NameHash.Of(name); }
    }
}
