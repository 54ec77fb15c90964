/*
 * Maps sound effect ids to audio clips set in the inspector. GetEffect only reads the dictionary
 * that Initialize builds from the list, so Initialize has to be called before any lookup.
 */
using MeldaRa;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GalnoVex
{
    [Serializable]
    public class SoundEffectClipAudioContainer
    {
        public SoundEffect type;
        public AudioClip clip;
    }

    [Serializable]
    public class SoundEffectLibrary
    {
        public List<SoundEffectClipAudioContainer> soundEffectClipContainers;

        private Dictionary<SoundEffect, AudioClip> soundEffectClips = new Dictionary<SoundEffect, AudioClip>();

        public AudioClip GetEffect(SoundEffect key)
        {
            // An unassigned effect throws a UnityException that names the key instead of returning
            // null.
            if(soundEffectClips.ContainsKey(key) == false) { throw new UnityException("Forgot to assign a sound effect clip for: " + key); }
            return soundEffectClips[key];
        }

        public void Initialize()
        {
            foreach (var container in soundEffectClipContainers)
            {
                // A type listed twice makes Dictionary.Add throw, as does a repeated Initialize
                // call when the list is non-empty.
                soundEffectClips.Add(container.type, container.clip);
            }
        }
    }
}
