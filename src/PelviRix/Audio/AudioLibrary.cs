/*
 * Asset holding every sound effect, looked up by ID.
 */
using System.Collections.Generic;
using UnityEngine;

namespace PelviRix.Audio
{
    [CreateAssetMenu(menuName = "PelviRix/Audio/AudioLibrary")]
    public class AudioLibrary : ScriptableObject
    {
        [SerializeField] private List<AudioEffects> allAudioEffects = new();



        /// <summary>
        /// Returns the first effect whose sound_ID equals audio_ID exactly, or null when none does.
        /// </summary>
        public AudioEffects FindAudioEffectWithID(string audio_ID)
        {
            return allAudioEffects.Find(a => a.sound_ID == audio_ID);
        }
    }
}
