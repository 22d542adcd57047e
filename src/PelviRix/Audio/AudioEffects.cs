/*
 * Asset pairing an AudioClip with the string ID that AudioLibrary matches against.
 */
using UnityEngine;

namespace PelviRix.Audio
{
    [CreateAssetMenu(menuName = "PelviRix/Audio/AudioEffects", fileName = "Audio_NAME")]
    public class AudioEffects : ScriptableObject
    {
        public AudioClip clip;

        public string sound_ID;
    }
}
