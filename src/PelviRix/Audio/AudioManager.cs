/*
 * Plays sound effects as one-shots on a single source and fades music between two looping sources.
 * Start sets the volumes and adds the second music source, muted. PlayMusic stops the current
 * source, plays the new clip on the spare one and fades it up with DOTween. It then swaps the two
 * references, so the next call uses the source that has just been silenced.
 */
using System.Collections.Generic;
using DG.Tweening;
using VALBETIX.Utilities.General;
using UnityEngine;

namespace PelviRix.Audio
{
    public class AudioManager : ManagerComponentBase<AudioManager>
    {
        [SerializeField] private AudioLibrary audioLibrary;
        [SerializeField] private float crossfadeDuration = 1.0f;

        [SerializeField] private float musicVolume = 0.2f;
        [SerializeField] private float sfxVolume = 0.5f;

        [SerializeField] private AudioSource audioEffectSource;

        [SerializeField] private AudioSource currentMusicAudioSource;
        private AudioSource newMusicAudioSource;

        private void Start()
        {
            currentMusicAudioSource.volume = musicVolume;
            audioEffectSource.volume = sfxVolume;

            // The spare source exists only after Start, so PlayMusic must not be called earlier.
            newMusicAudioSource = this.gameObject.AddComponent<AudioSource>();
            newMusicAudioSource.loop = true;
            newMusicAudioSource.volume = 0;
        }

        public void PlaySoundEffect(string audio_ID)
        {
            this.audioEffectSource.PlayOneShot(audioLibrary.FindAudioEffectWithID(audio_ID).clip);
        }

        public void PlayRandomSoundEffect(List<string> audio_IDs)
        {
            // Integer Random.Range excludes the count, so any listed ID can be chosen; an empty
            // list throws.
            this.audioEffectSource.PlayOneShot(audioLibrary.FindAudioEffectWithID(audio_IDs[Random.Range(0, audio_IDs.Count)]).clip);
        }

        public void PlayMusic(string audio_ID)
        {

            Debug.Log("audioLibrary: " + audioLibrary?.ToString());

            currentMusicAudioSource.Stop();

            newMusicAudioSource.clip = audioLibrary.FindAudioEffectWithID(audio_ID).clip;
            newMusicAudioSource.Play();

            newMusicAudioSource.DOFade(musicVolume, this.crossfadeDuration).OnComplete(() =>
            {
                currentMusicAudioSource.Stop();
                // Muting the old source lets the next PlayMusic fade it up from silence after the
                // swap.
                currentMusicAudioSource.volume = 0;

                AudioSource temp = currentMusicAudioSource;
                currentMusicAudioSource = newMusicAudioSource;
                newMusicAudioSource = temp;
            });

        }
    }
}
