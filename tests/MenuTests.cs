/*
 * Drives the main menu through Play's text commands. The menu appears after a one-second fade, how
 * to play toggles its panel, and exit quits a second later. PLAY leads through the lights and the
 * host's introduction to the first round's score line.
 */
using Xunit;

namespace Tests
{
    public class MenuTests
    {
        [Fact]
        public void MenuOpensAfterTheFadeAndHowToPlayAndExitWork()
        {
            Play play = new Play();
            Assert.Contains("[PLAY]", play.Do("wait 1"));
            Assert.Contains("[EXIT]", play.Screen);

            string shown = play.Do("click how to play");
            Assert.Contains("sound: audio_word_selected", shown);
            Assert.Contains("Click a setup and a punchline", play.Screen);
            play.Do("click how to play");
            Assert.DoesNotContain("Click a setup and a punchline", play.Screen);

            Assert.Contains("sound: audio_game_exit", play.Do("click exit"));
            // The exit sound plays at once, but the quit flag is set only after a further second.
            Assert.False(play.player.quit);
            Assert.Contains("Application.Quit", play.Do("wait 1"));
            Assert.True(play.player.quit);
        }

        [Fact]
        public void PlayFadesIntoTheIntroThenTheFirstRound()
        {
            Play play = new Play();
            Assert.Contains("sound: audio_game_started", play.Do("wait 1", "click PLAY"));
            Assert.DoesNotContain("[PLAY]", play.Screen);

            Assert.Contains("sound: audio_light", play.Do("wait 1.5"));
            Assert.Contains("camera: Stage Camera / Vcam", play.Screen);
            Assert.DoesNotContain("TOTAL SCORE", play.Screen);

            Assert.Contains("sound: audio_host_introduction", play.Do("wait 1"));
            // Nine seconds after the introduction starts, the score line is still absent; one more
            // second, past the round's start, shows it at zero.
            Assert.DoesNotContain("TOTAL SCORE", play.Do("wait 9"));
            Assert.Contains("TOTAL SCORE: 0", play.Do("wait 1"));
        }
    }
}
