/*
 * Calls directly the behaviour that no built scene triggers: the audio manager's music crossfade,
 * a particle collision passed on as an event, and random draws from the word library.
 */
using System.Linq;
using PelviRix.Audio;
using UnityEngine;
using VALBETIX.Utilities.General;
using Xunit;

namespace Tests
{
    /// <summary>
    /// What no scene calls: music, particle collisions, random words.
    /// </summary>
    public class OffSceneTests
    {
        [Fact]
        public void PlayMusicFadesTheIdleSourceInThenSwapsThem()
        {
            Play play = new Play();
            play.Do("wait 0.1");
            AudioSource[] sources = AudioManager.Instance.GetComponentsInChildren<AudioSource>();
            // Only the second and third AudioSource children take part: the first music call fades
            // in second, the next fades in first, so the two alternate.
            AudioSource first = sources[1], second = sources[2];

            AudioManager.Instance.PlayMusic("audio_host_introduction");
            play.Do("wait 0.5");
            // Half a second into the one-second fade the volume is 0.1, halfway to its end value
            // of 0.2; after the full second the new clip plays alone.
            Assert.Equal(0.1f, second.volume, 3);
            play.Do("wait 0.5");
            Assert.Equal("audio_host_introduction", second.clip.name);
            Assert.True(second.isPlaying && !first.isPlaying);
            Assert.Equal(0.2f, second.volume, 3);

            AudioManager.Instance.PlayMusic("audio_host_closing");
            play.Do("wait 1");
            Assert.Equal("audio_host_closing", first.clip.name);
            Assert.True(first.isPlaying && !second.isPlaying);
            Assert.Equal(0.2f, first.volume, 3);
        }

        [Fact]
        public void ParticleCollisionReachesTheSubscriberWithTheOtherObject()
        {
            GameObject sparks = new GameObject("Sparks");
            SubscribableParticles particles = sparks.AddComponent<SubscribableParticles>();
            // Adding the component also brought a ParticleSystem to the object.
            Assert.NotNull(sparks.GetComponent<ParticleSystem>());

            GameObject wall = new GameObject("Wall"), hit = null;
            particles.OnParticleCollisionEvent += other => hit = other;
            // SendMessage calls OnParticleCollision with the wall, and the handler receives that
            // same object.
            sparks.SendMessage("OnParticleCollision", wall);
            Assert.Same(wall, hit);
        }

        [Fact]
        public void RandomWordsComeFromTheirLists()
        {
            WordsLibrary words = new Play().player.library.words;

            Assert.All(Enumerable.Range(0, 50).Select(i => words.GetRandomSetupFromLibrary()), s => Assert.Contains(s, words.GetSetups()));
            Assert.All(Enumerable.Range(0, 50).Select(i => words.GetRandomPunchlineFromLibrary()), p => Assert.Contains(p, words.GetPunchlines()));
            Word[] drawn = Enumerable.Range(0, 50).Select(i => words.GetRandomWordFromLibrary()).ToArray();
            // Fifty mixed draws are expected to include both setups and punchlines, and every draw
            // must come from one of the two lists.
            Assert.Contains(drawn, w => w is Setup);
            Assert.Contains(drawn, w => w is Punchline);
            Assert.All(drawn, w => Assert.True(words.GetSetupsAsWords().Contains(w) || words.GetPunchlinesAsWords().Contains(w)));
        }
    }
}
