/*
 * Holds the audio service's constants and its public playback interface. Music has one set of
 * play, stop, pause, unpause and mute controls. Effects can be played once, looped, or taken from
 * a group either by index or at random. Volume and pitch default to 1.0, and the two PERSISTENCY__
 * keys name the stored mute flags.
 */
using BrataRen.Framework.Core.Persistency;

namespace BrataRen.Framework.Services.Audio
{
    public static class AudioServiceConsts
    {
        public const string SDK_VERSION = "0.0.1";

        internal const string PERSISTENCY__MUSIC_MUTED = "music_muted";
        internal const string PERSISTENCY__EFFECTS_MUTED = "effects_muted";

        public static class Context
        {
            public const string NAME                = "AudioService";
            public const string KEY__AUDIO_DATA_LIST = "audio_data_list";
            public const string KEY__AUDIO_GROUP_LIST = "audio_group_list";
            public const string KEY__AUDIO_DELAY_OFFSETS = "audio_delay_offset_dictionary";
        }
    }

    public interface IAudioService : IService
    {
        bool PlayMusic(string i_clipKey, float i_volume = 1.0f, float i_pitch = 1.0f);
        bool StopMusic();
        bool PauseMusic();
        bool UnPauseMusic();
        bool MuteMusic(bool i_isMuted);
        bool IsMusicMuted();
        bool IsMusicPlaying();
        /// <summary>
        /// Returns an int sound number; StopLoopingEffect needs that number together with the clip
        /// key to stop one particular loop.
        /// </summary>
        int  PlayLoopingEffect(string i_clipKey, float i_volume = 1.0f, float i_pitch = 1.0f);
        bool StopLoopingEffect(string i_clipKey, int soundNumber);
        bool PlayEffect(string i_clipKey, float i_volume = 1.0f, float i_pitch = 1.0f);
        bool PlayRandomEffectFromGroup(string i_groupKey, float i_volume = 1.0f, float i_pitch = 1.0f);
        bool PlayEffectFromGroup(string i_groupKey, int i_clipIndex, float i_volume = 1.0f, float i_pitch = 1.0f);
        bool MuteEffects(bool i_isMuted);
        bool IsEffectsMuted();
    }
}
