/*
 * Maps music clip ids to audio clips set in the inspector. Initialize copies the list into a
 * dictionary that GetMusic reads, so Initialize must run before any lookup.
 */
using MeldaRa;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GalnoVex
{
    [Serializable]
    public class MusicClipAudioContainer
    {
        public MusicClip type;
        public AudioClip clip;
    }

    [Serializable]
    public class MusicLibrary
    {
        public List<MusicClipAudioContainer> musicClipContainers;
        private Dictionary<MusicClip, AudioClip> musicClips = new Dictionary<MusicClip, AudioClip>();

        public AudioClip GetMusic(MusicClip key)
        {
            // A missing key, including any lookup made before Initialize, throws rather than
            // returning null.
            if (musicClips.ContainsKey(key) == false) { throw new UnityException("Forgot to assign a music clip for: " + key); }
            return musicClips[key];
        }

        public void Initialize()
        {
            foreach (var container in musicClipContainers)
            {
                // Dictionary.Add throws on a type listed twice, and a second Initialize call with
                // a non-empty list throws the same way.
                musicClips.Add(container.type, container.clip);
            }
        }

    }
}
