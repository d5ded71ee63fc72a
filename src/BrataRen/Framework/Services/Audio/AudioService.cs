/*
 * Awake must run before any play call. It loads every clip listed in the context from its
 * Resources path, reads the group and delay tables, and creates the root object with the music and
 * effect sources. Calls made before Awake would find no tables or sources. Music, one-shot effects
 * and looping effects each play on their own sources. Both mute flags live in persistence and are
 * pushed onto the matching sources. One-shots all go through PlayOneShot, which checks the clip
 * first and then the delay key. Looping sounds are counted per clip key and handed out as numbers
 * that StopLoopingEffect takes back.
 */
using System.Collections.Generic;
using BrataRen.Framework.Context;
using BrataRen.Framework.Core.Pattern;
using BrataRen.Framework.Core.Pattern.Interface;
using BrataRen.Framework.Services.Database;
using UnityEngine;

namespace BrataRen.Framework.Services.Audio
{
    /// <summary>
    /// Plays the clips named in the "AudioService" context: one music source, one source for
    /// effects, and one looping source per looping clip. A key (clip or group) listed in the delay
    /// offsets is not played again until that many seconds have passed since it last played.
    /// Mute states are kept in persistence.
    /// </summary>
    public class AudioService : AbstractService, IAudioService
    {
        /// <summary>
        /// Never assigned in this class; the attribute names the service that supplies it. The mute
        /// flags are read from and written to it.
        /// </summary>
        [ServiceDependency(typeof(IPersistencyService))]
        private readonly IPersistencyService persistencyService;

        /// <summary>
        /// Maps a clip key to its loaded clip. If Resources.Load finds nothing at a path, the key
        /// is stored with a null clip. GetClip then returns that null, and the callers return
        /// false.
        /// </summary>
        private readonly Dictionary<string, AudioClip> clips = new Dictionary<string, AudioClip>();
        /// <summary>
        /// Maps a group key to its clip keys. GetGroup treats an empty list the same as a missing
        /// group.
        /// </summary>
        private Dictionary<string, List<string>> groups;
        /// <summary>
        /// Minimum seconds between plays for each delay key. Keys that are not listed are never
        /// held back.
        /// </summary>
        private Dictionary<string, float> delayOffsets;
        /// <summary>
        /// The Time.time of the last allowed play for each delay key. It is written only for keys
        /// that have an offset.
        /// </summary>
        private readonly Dictionary<string, float> lastPlayTimes = new Dictionary<string, float>();
        /// <summary>
        /// One looping source per clip key. It is created on first use and kept on root after its
        /// sound stops; entries are never removed here.
        /// </summary>
        private readonly Dictionary<string, LoopingAudio> loopingAudios = new Dictionary<string, LoopingAudio>();
        /// <summary>
        /// Clip key of each live looping sound number. Numbers start at 1, so 0 is never live.
        /// </summary>
        private readonly Dictionary<int, string> loopingSounds = new Dictionary<int, string>();
        /// <summary>
        /// Incremented before use, so the first number given out is 1.
        /// </summary>
        private int lastSoundNumber;

        /// <summary>
        /// Parent of every AudioSource this service adds. Destroying it in Destroy removes them all
        /// at once.
        /// </summary>
        private GameObject root;
        private AudioSource musicSource;
        private AudioSource effectSource;

        public AudioService() : base(null)
        {
        }

        public void Awake()
        {
            // Missing context data falls back to empty tables, so later lookups miss and log a
            // warning instead of throwing.
            var paths = ContextBuilder.GetData(AudioServiceConsts.Context.NAME, AudioServiceConsts.Context.KEY__AUDIO_DATA_LIST, new Dictionary<string, string>());
            foreach (KeyValuePair<string, string> pair in paths)
            {
                // Every listed clip is loaded here, up front, not on its first play.
                clips[pair.Key] = Resources.Load<AudioClip>(pair.Value);
            }
            groups = ContextBuilder.GetData(AudioServiceConsts.Context.NAME, AudioServiceConsts.Context.KEY__AUDIO_GROUP_LIST, new Dictionary<string, List<string>>());
            delayOffsets = ContextBuilder.GetData(AudioServiceConsts.Context.NAME, AudioServiceConsts.Context.KEY__AUDIO_DELAY_OFFSETS, new Dictionary<string, float>());

            root = new GameObject("AudioService");
            musicSource = root.AddComponent<AudioSource>();
            musicSource.loop = true;
            // Both sources start with the saved mute flags, so a mute chosen in an earlier session
            // still holds.
            musicSource.mute = IsMusicMuted();
            effectSource = root.AddComponent<AudioSource>();
            effectSource.mute = IsEffectsMuted();
        }

        public void Start() { }

        public void Destroy()
        {
            Object.Destroy(root);
        }

        public bool PlayMusic(string i_clipKey, float i_volume = 1.0f, float i_pitch = 1.0f)
        {
            AudioClip clip = GetClip(i_clipKey);
            if (clip == null)
            {
                return false;
            }
            // Volume and pitch are applied even when the same clip is already playing, so calling
            // again with the same key adjusts it in place.
            musicSource.volume = i_volume;
            musicSource.pitch = i_pitch;
            // Same clip already playing: it is not restarted, so the track keeps its position.
            if (musicSource.isPlaying && musicSource.clip == clip)
            {
                return true;
            }
            musicSource.clip = clip;
            musicSource.Play();
            return true;
        }

        public bool StopMusic()
        {
            musicSource.Stop();
            return true;
        }

        public bool PauseMusic()
        {
            musicSource.Pause();
            return true;
        }

        public bool UnPauseMusic()
        {
            // Returns false only when no clip was ever set; otherwise UnPause is called whatever
            // state the source is in.
            if (musicSource.clip == null)
            {
                return false;
            }
            musicSource.UnPause();
            return true;
        }

        public bool MuteMusic(bool i_isMuted)
        {
            // The flag is saved before the source is muted, so IsMusicMuted reports the new value
            // straight away.
            persistencyService.SetBool(AudioServiceConsts.PERSISTENCY__MUSIC_MUTED, i_isMuted, true);
            musicSource.mute = i_isMuted;
            return true;
        }

        public bool IsMusicMuted()
        {
            return persistencyService.GetBool(AudioServiceConsts.PERSISTENCY__MUSIC_MUTED, false);
        }

        public bool IsMusicPlaying()
        {
            return musicSource.isPlaying;
        }

        /// <summary>
        /// Every clip key has one looping source, playing while at least one of its sound numbers
        /// is live; -1 when the clip is unknown.
        /// </summary>
        public int PlayLoopingEffect(string i_clipKey, float i_volume = 1.0f, float i_pitch = 1.0f)
        {
            AudioClip clip = GetClip(i_clipKey);
            if (clip == null)
            {
                return -1;
            }
            // The first use of a key adds its looping source to root; later calls reuse it. Sounds
            // of one clip therefore share one source, and the latest volume and pitch apply to all
            // of them.
            if (!loopingAudios.TryGetValue(i_clipKey, out LoopingAudio looping))
            {
                looping = new LoopingAudio { source = root.AddComponent<AudioSource>() };
                looping.source.clip = clip;
                looping.source.loop = true;
                loopingAudios.Add(i_clipKey, looping);
            }
            looping.source.volume = i_volume;
            looping.source.pitch = i_pitch;
            // The mute flag is read from persistence because MuteEffects only reaches sources that
            // already existed when it ran.
            looping.source.mute = IsEffectsMuted();
            // Play is called only when count was 0 before this increment. A clip that is already
            // sounding is not restarted.
            if (looping.count++ == 0)
            {
                looping.source.Play();
            }
            // Numbers are never reused while the service lives, so a number from a stopped sound
            // cannot match a newer one.
            loopingSounds.Add(++lastSoundNumber, i_clipKey);
            return lastSoundNumber;
        }

        /// <summary>
        /// False when the number is not a live sound of that clip (already stopped, or never
        /// played).
        /// </summary>
        public bool StopLoopingEffect(string i_clipKey, int soundNumber)
        {
            // Both the number and the clip key must match, so a number that belongs to another
            // clip is refused and neither clip's count changes.
            if (!loopingSounds.TryGetValue(soundNumber, out string clipKey) || clipKey != i_clipKey)
            {
                return false;
            }
            loopingSounds.Remove(soundNumber);
            LoopingAudio looping = loopingAudios[i_clipKey];
            // The source stops only when the count reaches 0. If count is 2, it drops to 1 and the
            // sound keeps playing; if it is 1, it drops to 0 and the source stops.
            if (--looping.count == 0)
            {
                looping.source.Stop();
            }
            return true;
        }

        public bool PlayEffect(string i_clipKey, float i_volume = 1.0f, float i_pitch = 1.0f)
        {
            // The clip key also serves as the delay key, so a single clip is held back on its own.
            return PlayOneShot(i_clipKey, i_clipKey, i_volume, i_pitch);
        }

        public bool PlayRandomEffectFromGroup(string i_groupKey, float i_volume = 1.0f, float i_pitch = 1.0f)
        {
            List<string> group = GetGroup(i_groupKey);
            // The group key is the delay key, so a group that is held back blocks every clip in
            // it, not just the one picked. Random.Range with int bounds leaves out the upper
            // bound, so any index from 0 to Count-1 can come up.
            return group != null && PlayOneShot(i_groupKey, group[Random.Range(0, group.Count)], i_volume, i_pitch);
        }

        public bool PlayEffectFromGroup(string i_groupKey, int i_clipIndex, float i_volume = 1.0f, float i_pitch = 1.0f)
        {
            List<string> group = GetGroup(i_groupKey);
            // An out-of-range index returns false before PlayOneShot runs, so no delay time is
            // recorded.
            return group != null && i_clipIndex >= 0 && i_clipIndex < group.Count &&
                PlayOneShot(i_groupKey, group[i_clipIndex], i_volume, i_pitch);
        }

        public bool MuteEffects(bool i_isMuted)
        {
            persistencyService.SetBool(AudioServiceConsts.PERSISTENCY__EFFECTS_MUTED, i_isMuted, true);
            effectSource.mute = i_isMuted;
            // Looping sources are muted too. One-shots share effectSource, so its mute flag covers
            // them, including any still sounding.
            foreach (LoopingAudio looping in loopingAudios.Values)
            {
                looping.source.mute = i_isMuted;
            }
            return true;
        }

        public bool IsEffectsMuted()
        {
            return persistencyService.GetBool(AudioServiceConsts.PERSISTENCY__EFFECTS_MUTED, false);
        }

        /// <summary>
        /// Plays the clip once on the effect source unless i_delayKey played too recently.
        /// </summary>
        private bool PlayOneShot(string i_delayKey, string i_clipKey, float i_volume, float i_pitch)
        {
            // The clip is checked before the delay, so an unknown clip never sets a delay time.
            AudioClip clip = GetClip(i_clipKey);
            if (clip == null)
            {
                return false;
            }
            // The time is recorded only when the play goes ahead, so refused attempts do not push
            // back the next allowed time. With an offset of 0.5, a play at 10.0 goes ahead, one at
            // 10.3 is refused, and one at 10.6 goes ahead. The first play of a key always goes
            // ahead, since it has no last time yet.
            if (delayOffsets.TryGetValue(i_delayKey, out float offset))
            {
                if (lastPlayTimes.TryGetValue(i_delayKey, out float lastTime) && Time.time - lastTime < offset)
                {
                    return false;
                }
                lastPlayTimes[i_delayKey] = Time.time;
            }
            // Pitch belongs to the shared source, so it also applies to one-shots still sounding
            // on it. Volume is passed per call as PlayOneShot's volume scale.
            effectSource.pitch = i_pitch;
            effectSource.PlayOneShot(clip, i_volume);
            return true;
        }

        private AudioClip GetClip(string i_clipKey)
        {
            if (clips.TryGetValue(i_clipKey, out AudioClip clip))
            {
                return clip;
            }
            // A missing key is logged with its name and gives null; every caller turns that null
            // into a false or -1 result.
            logger.Warning("Unknown audio clip: " + i_clipKey);
            return null;
        }

        private List<string> GetGroup(string i_groupKey)
        {
            // An empty list counts as unknown, so callers can pick an index with Random.Range(0,
            // Count) without checking for an empty group.
            if (groups.TryGetValue(i_groupKey, out List<string> group) && group.Count > 0)
            {
                return group;
            }
            logger.Warning("Unknown audio group: " + i_groupKey);
            return null;
        }
    }
}
