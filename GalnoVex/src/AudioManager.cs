/*
 * Keeps one persistent audio object that plays looping music and one-shot sound effects through
 * two AudioSources it adds to itself in Awake. Awake first gives every MusicClip and SoundEffect
 * member a clip entry, adding a blank named clip wherever a library lacks one, and only then
 * initializes both libraries. Music changes go through FadeMusic, which keeps at most one volume
 * coroutine in MusicFade and cancels the previous one. The mute flags live in UserPrefs and are
 * read on each access. Only the IsMusicMuted setter also changes the live music source.
 */
using System;
using System.Collections;
using UnityEngine;

namespace GalnoVex
{
    /// <summary>
    /// Plays the game's music (one song at a time, looping) and sound effects, honouring the
    /// player's MuteMusic and MuteFx preferences. A song or effect with no clip set gets a blank
    /// placeholder clip.
    /// </summary>
    public class AudioManager : MonoBehaviour
    {
        /// <summary>
        /// Set by the most recent Awake. OnDestroy clears it only if it still points to this
        /// object, so destroying an older instance does not wipe a newer one.
        /// </summary>
        public static AudioManager Instance { get; private set; }

        [SerializeField]
        private MusicLibrary MusicLibrary;

        [SerializeField]
        private SoundEffectLibrary SoundEffectLibrary;

        [SerializeField]
        private float MusicFadeInTime = 1f;

        private AudioSource MusicSource;
        private AudioSource EffectSource;
        /// <summary>
        /// Holds the running volume fade, or null once a fade has finished. FadeMusic stops it
        /// before starting another, so two fades never fight over the volume.
        /// </summary>
        private Coroutine MusicFade;

        /// <summary>
        /// Set by PlayMusic and reset to None by StopCurrentMusic. PlayMusic compares against it to
        /// avoid restarting a song that is already playing.
        /// </summary>
        public MusicClip currentSong { get; private set; }

        public bool MuteFx
        {
            get { return UserPrefs.GetBool(UserPrefKey.MuteFx); }
            set { UserPrefs.SetBool(UserPrefKey.MuteFx, value); }
        }

        public bool IsMusicMuted
        {
            get { return UserPrefs.GetBool(UserPrefKey.MuteMusic); }
            set
            {
                UserPrefs.SetBool(UserPrefKey.MuteMusic, value);
                // Applies the change to the live source at once. Awake copies the initial mute
                // state from the preference.
                MusicSource.mute = value;
            }
        }

        private void Awake()
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);

            // Every enum member, None included, ends up with exactly one container, because the
            // Exists check skips members that are already configured.
            foreach (MusicClip song in Enum.GetValues(typeof(MusicClip)))
            {
                if (!MusicLibrary.musicClipContainers.Exists(c => c.type == song))
                {
                    MusicLibrary.musicClipContainers.Add(new MusicClipAudioContainer { type = song, clip = new AudioClip { name = song.ToString() } });
                }
            }

            foreach (SoundEffect effect in Enum.GetValues(typeof(SoundEffect)))
            {
                if (!SoundEffectLibrary.soundEffectClipContainers.Exists(c => c.type == effect))
                {
                    SoundEffectLibrary.soundEffectClipContainers.Add(new SoundEffectClipAudioContainer { type = effect, clip = new AudioClip { name = effect.ToString() } });
                }
            }

            // Both lists are complete before Initialize is called on either library.
            MusicLibrary.Initialize();
            SoundEffectLibrary.Initialize();
            MusicSource = gameObject.AddComponent<AudioSource>();
            MusicSource.loop = true;
            MusicSource.mute = IsMusicMuted;
            EffectSource = gameObject.AddComponent<AudioSource>();
        }

        private void OnDestroy()
        {
            if (Instance == this)
            {
                Instance = null;
            }
        }

        public void PlayEffect(SoundEffect effect)
        {
            if (effect != SoundEffect.None)
            {
                PlayAudioClip(SoundEffectLibrary.GetEffect(effect));
            }
        }

        public void PlayAudioClip(AudioClip clip)
        {
            if (MuteFx || clip == null)
            {
                return;
            }

            EffectSource.clip = clip;
            EffectSource.Play();
        }

        /// <summary>
        /// Switches to song (None stops the music); the song already playing goes on undisturbed.
        /// With fadeIn the song's volume rises over MusicFadeInTime, else it starts at full volume.
        /// </summary>
        public void PlayMusic(MusicClip song, bool fadeIn = true)
        {
            if (song == MusicClip.None)
            {
                StopCurrentMusic(0f);
                return;
            }

            // The same song but stopped, for example after a fade-out has ended, falls through and
            // is restarted.
            if (song == currentSong && MusicSource.isPlaying)
            {
                return;
            }

            currentSong = song;
            MusicSource.clip = MusicLibrary.GetMusic(song);
            MusicSource.Play();
            // With fadeIn, the volume goes from 0 to 1 over MusicFadeInTime, so with
            // MusicFadeInTime = 1 it is about 0.5 half a second in. Without fadeIn, the duration
            // is 0, the loop is skipped and the volume is set to 1 at once. Either way this
            // cancels a pending fade-out, so that fade-out's Stop never runs.
            FadeMusic(fadeIn ? 0f : 1f, 1f, fadeIn ? MusicFadeInTime : 0f, false);
        }

        /// <summary>
        /// Fades the music out over fadeTime, then stops it.
        /// </summary>
        public void StopCurrentMusic(float fadeTime)
        {
            currentSong = MusicClip.None;
            // The fade starts from the current volume. Stopping halfway through a fade-in at 0.4
            // with fadeTime 2 lowers the volume from 0.4, to about 0.2 after one second. With
            // fadeTime 0 the loop never runs, and the source stops as soon as the coroutine
            // starts.
            FadeMusic(MusicSource.volume, 0f, fadeTime, true);
        }

        private void FadeMusic(float from, float to, float duration, bool stopAtEnd)
        {
            if (MusicFade != null)
            {
                StopCoroutine(MusicFade);
            }

            MusicFade = StartCoroutine(FadeMusicCo(from, to, duration, stopAtEnd));
        }

        private IEnumerator FadeMusicCo(float from, float to, float duration, bool stopAtEnd)
        {
            for (float elapsed = 0f; elapsed < duration; elapsed += Time.deltaTime)
            {
                // Lerp clamps t to the range 0 to 1. The last value set in the loop stays short of
                // 'to' because the loop exits once elapsed reaches duration, so the assignment
                // after the loop lands the volume exactly.
                MusicSource.volume = Mathf.Lerp(from, to, elapsed / duration);
                yield return null;
            }

            MusicSource.volume = to;
            if (stopAtEnd)
            {
                MusicSource.Stop();
            }

            MusicFade = null;
        }
    }
}
