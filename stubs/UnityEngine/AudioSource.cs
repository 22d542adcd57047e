// Stand-in for UnityEngine.AudioSource: playing prints the clip's name.
using System;

namespace UnityEngine
{
    public class AudioSource : Component
    {
        public float volume = 1;
        public bool loop;
        public AudioClip clip;

        /// <summary>
        /// Stays true until Stop, unlike Unity, which clears it when the clip ends.
        /// </summary>
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Console.WriteLine("play: " + clip.name);
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine("sound: " + clip.name);
        }
    }
}
