using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GamePlayer;
using TMPro;
using Xunit;
using Object = UnityEngine.Object;

// The stand-in's scene, frames and the console are one for the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Plays through the player's commands and keeps what it printed.
    /// </summary>
    public sealed class Play
    {
        public readonly Player player;
        private readonly StringWriter output = new StringWriter();

        public Play()
        {
            Console.SetOut(output);
            player = new Player();
        }

        /// <summary>
        /// The screen printed last.
        /// </summary>
        public string Screen => output.ToString().Substring(output.ToString().LastIndexOf("== "));

        /// <summary>
        /// Runs the commands and returns all that they printed.
        /// </summary>
        public string Do(params string[] commands)
        {
            int start = output.GetStringBuilder().Length;

            foreach (string command in commands)
            {
                player.Execute(command);
            }

            return output.ToString().Substring(start);
        }

        /// <summary>
        /// From the menu through the intro: the first round starts at 13.02 s, half a second before.
        /// </summary>
        public void ToFirstRound()
        {
            Do("wait 1", "click PLAY", "wait 12.5");
        }

        /// <summary>
        /// The words of type T on their belt, each with its category's chemistry for this round's
        /// audience, as the chemistry table shows it.
        /// </summary>
        public List<(string word, int chemistry)> Words<T>() where T : WordController
        {
            Dictionary<string, int> table = Object.FindObjectsOfType<ChemistryAgent>().Select(Texts).ToDictionary(t => t[0], t => int.Parse(t[1]));
            return Object.FindObjectsOfType<T>().Select(Texts).Select(t => (t[0], table[t[1]])).ToList();
        }

        private static string[] Texts(UnityEngine.Component component)
        {
            return component.GetComponentsInChildren<TMP_Text>().Select(t => t.text).ToArray();
        }
    }
}
