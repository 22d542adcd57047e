/*
 * Plays the first round through the Play helper and checks screen text and scene objects at set
 * moments: prompt, chemistry table, quota, countdown, belt words, picks, automatic submit,
 * scoring, audience reaction and cameras. Each test starts a fresh Play, reaches the round with
 * ToFirstRound and then steps game time with wait commands, so every timing counts from that
 * point.
 */
using System.Linq;
using System.Text.RegularExpressions;
using LibraryAssets;
using TMPro;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace Tests
{
    public class RoundTests
    {
        [Fact]
        public void RoundShowsPromptChemistryTableJokeQuotaAndCountdown()
        {
            Play play = new Play();
            play.ToFirstRound();
            string screen = play.Screen;

            // Single both finds the prompt this round drew and proves that exactly one prompt's
            // sentence is on screen.
            Prompt prompt = play.player.library.prompts.Prompts.Single(p => screen.Contains("The audience likes " + p.PromptText + "\n"));
            Assert.Contains("[Chemistry Table] 160x80\n  " + prompt.PromptDisplayName + "\n", screen);
            Assert.Contains(play.player.library.jokes.Jokes, j => screen.Contains(string.Format(j.JokeString, "________", "________")));
            Assert.Contains("REQUIRED LAUGHS: 10\n", screen);
            // About half a second into the round the countdown reads 29.5; later tests wait 29.5
            // seconds or more from here to reach the automatic submit.
            Assert.Contains("AUTO SUBMIT COUNTDOWN : 29.5\n", screen);

            CategoryLibrary categories = play.player.library.categories;
            ChemistryAgent[] entries = Object.FindObjectsOfType<ChemistryAgent>();
            Assert.Equal(categories.GetCategoryFromEnum(prompt.CATEGORY).ChemistryTable.Count, entries.Length);

            // FindObjectsOfType returns entries in hierarchy order, so zipping them with the table
            // checks that rows appear in the table's own order. Each row must show its category's
            // display name and chemistry number in that category's colour.
            foreach ((ChemistryAgent entry, Category_ChemistryData row) in entries.Zip(categories.GetCategoryFromEnum(prompt.CATEGORY).ChemistryTable))
            {
                Category category = categories.GetCategoryFromEnum(row.category);
                TMP_Text[] texts = entry.GetComponentsInChildren<TMP_Text>();
                Assert.Equal(new[] { category.CategoryDisplayName, row.chemistry.ToString() }, texts.Select(t => t.text));
                Assert.All(texts, t => Assert.Equal(category.Color, t.color));
            }
        }

        [Fact]
        public void BeltsSpawnColouredWordsThatTravelAndVanishAndGrowOnHover()
        {
            Play play = new Play();
            play.ToFirstRound();
            // No setup word exists within two seconds; by three seconds one setup and one
            // punchline have spawned.
            Assert.DoesNotContain("[Setup Word]", play.Do("wait 2"));
            play.Do("wait 1");
            SetupWordController first = Object.FindObjectOfType<SetupWordController>();
            Assert.Single(Object.FindObjectsOfType<SetupWordController>());
            Assert.Single(Object.FindObjectsOfType<PunchlineWordController>());

            TMP_Text[] texts = first.GetComponentsInChildren<TMP_Text>();
            // texts[0] holds the word and texts[1] its category's display name, which identifies
            // the category.
            Category category = play.player.library.categories.GetCategories().Single(c => c.CategoryDisplayName == texts[1].text);
            Assert.Contains(play.player.library.words.GetSetups(), s => s.WordText == texts[0].text && s.Category == category.CATEGORY);
            Assert.Equal(category.Color, first.GetComponent<UnityEngine.UI.Image>().color);

            Assert.Contains("sound: audio_hover_click", play.Do("hover " + texts[0].text, "wait 0.1"));
            Assert.Contains("[Setup Word] 192x96", play.Screen);

            play.Do("wait 11.3");
            Assert.Equal(4, Object.FindObjectsOfType<SetupWordController>().Length);
            Assert.True(first != null && first.transform.position.x > 900);
            play.Do("wait 0.2");
            Assert.True(first == null);
            Assert.Equal(4, Object.FindObjectsOfType<SetupWordController>().Length);
        }

        [Fact]
        public void PickFillsTheBlankAndASecondPickWaitsForDelete()
        {
            Play play = new Play();
            play.ToFirstRound();
            play.Do("wait 7");
            SetupWordController[] belt = Object.FindObjectsOfType<SetupWordController>();
            string[] words = belt.Select(w => w.GetComponentInChildren<TMP_Text>().text).ToArray();

            Assert.Contains("sound: audio_word_selected", play.Do("click " + words[0]));
            // The lookarounds let the word match only as a whole word, placed before a blank that
            // is still empty.
            Assert.Matches("(?<!\\w)" + Regex.Escape(words[0]) + "(?!\\w).*________", play.Screen);
            Assert.True(belt[0] == null);
            Assert.Contains("[DELETE SETUP]", play.Screen);

            // While a setup is held, a second setup click does nothing: no sound plays, the belt
            // word stays, and the first pick stays on screen.
            Assert.DoesNotContain("sound:", play.Do("click " + words[1]));
            Assert.True(belt[1] != null);
            Assert.Contains(words[0], play.Screen);

            Assert.Contains("sound: audio_word_unselected", play.Do("click delete setup"));
            Assert.DoesNotContain("[DELETE SETUP]", play.Screen);
            Assert.Matches("________.*________", play.Screen);

            Assert.Contains("sound: audio_word_selected", play.Do("click " + words[1]));
            Assert.True(belt[1] == null);
        }

        [Fact]
        public void JokeUnderTheQuotaLosesAndReturnsHome()
        {
            Play play = new Play();
            play.ToFirstRound();
            // With no pick, 30 seconds passes the 29.5 left on the countdown, so the empty joke is
            // submitted automatically.
            string told = play.Do("wait 30");
            Assert.Contains("sound: audio_submit_joke", told);
            Assert.Contains("animator Speaker: Talk = True", told);

            string pan = play.Do("wait 3");
            Assert.Contains("sound: audio_drum_", pan);
            Assert.Contains("camera: Crowd Camera\n", play.Screen);
            Assert.Contains("animator Audience 1: Sad", pan);
            Assert.Contains("sound: audio_crowd_", pan);

            string closing = play.Do("wait 3");
            Assert.Contains("sound: audio_host_closing", closing);
            Assert.DoesNotContain("TOTAL SCORE", play.Screen);
            Assert.Contains("[PLAY]", play.Do("wait 7"));

            // The lost game's objects are gone with their events: one audience reacts once.
            play.ToFirstRound();
            Assert.Single(Regex.Matches(play.Do("wait 33"), "animator Audience 1: Sad"));
        }

        [Fact]
        public void JokeOverTheQuotaScoresItsChemistryAndStartsAHarderRound()
        {
            Play play = new Play();
            play.ToFirstRound();
            play.Do("wait 9");
            (string setup, int setupChemistry) = play.Words<SetupWordController>().OrderBy(w => w.chemistry).Last();
            (string punchline, int punchlineChemistry) = play.Words<PunchlineWordController>().OrderBy(w => w.chemistry).Last();
            play.Do("click " + setup, "click " + punchline);

            // 9 plus 20.5 seconds uses up the 29.5 left on the countdown; the score is the sum of
            // the two picked words' chemistry.
            Assert.Contains($"TOTAL SCORE: {setupChemistry + punchlineChemistry}\n", play.Do("wait 20.5"));
            string reaction = play.Do("wait 3");
            Assert.Matches("animator Audience 1: (Happy|NeutralHappy)", reaction);
            Assert.DoesNotContain("Sad", reaction);

            // Steps one 0.02-second frame at a time until the second round's quota of 22 appears,
            // so the next wait starts at the frame that first shows it.
            while (!play.Screen.Contains("REQUIRED LAUGHS: 22\n"))
            {
                play.Do("wait 0.02");
            }

            play.Do("wait 5.6");
            // 5.6 seconds after that frame the countdown reads 22.4. So this round began from 28
            // seconds, shorter than the first, with a quota of 22 against 10.
            Assert.Contains("AUTO SUBMIT COUNTDOWN : 22.4\n", play.Screen);
            Assert.Equal(2, Object.FindObjectsOfType<SetupWordController>().Length);
        }

        [Fact]
        public void JokeWithOnlyASetupScoresTheSetupAlone()
        {
            Play play = new Play();
            play.ToFirstRound();
            // Three seconds in, the belt holds exactly one setup word, which Single checks before
            // it is picked without any punchline.
            play.Do("wait 3");
            (string setup, int chemistry) = play.Words<SetupWordController>().Single();
            play.Do("click " + setup);

            Assert.Contains($"TOTAL SCORE: {chemistry}\n", play.Do("wait 27"));
        }

        [Fact]
        public void ChemistryTableButtonGrowsAndShrinks()
        {
            Play play = new Play();
            play.ToFirstRound();
            play.Do("click chemistry table", "wait 0.1");
            Assert.Contains("[Chemistry Table] 1000x300\n", play.Screen);
            play.Do("click chemistry table", "wait 0.1");
            Assert.Contains("[Chemistry Table] 160x80\n", play.Screen);
        }

        [Fact]
        public void CameraHandlerSwitchesVirtualCamerasEveryInterval()
        {
            UnityEngine.Random.InitState(7);
            Play play = new Play();
            play.ToFirstRound();
            // Each five-second window should print a camera line, and the first one found is kept;
            // a window without one yields an empty string that fails the pattern check.
            string[] cameras = Enumerable.Range(0, 6).Select(i => Regex.Match(play.Do("wait 5"), "camera: (.*)\n").Groups[1].Value).ToArray();

            Assert.All(cameras, c => Assert.Matches("^Stage Camera / Vcam [1-3]$", c));
            Assert.True(cameras.Distinct().Count() > 1);
        }
    }
}
