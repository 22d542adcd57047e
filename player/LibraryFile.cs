/*
 * Parses a text file of [section] headers and pipe-separated rows, then fills five library objects
 * from named sections. The constructor first groups the rows by section. It then turns each row
 * into an asset, passing name–value pairs to StandIn.Set and using Topic, Colour and Chemistry to
 * convert fields. All five libraries are filled once the constructor returns.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using LibraryAssets;
using PelviRix.Audio;
using UnityEngine;

namespace GamePlayer
{
    /// <summary>
    /// The library assets, read from src/Data/Library.txt at start as Unity loads its assets.
    /// </summary>
    public class LibraryFile
    {
        public readonly CategoryLibrary categories = new CategoryLibrary();
        public readonly PromptLibrary prompts = new PromptLibrary();
        public readonly JokeLibrary jokes = new JokeLibrary();
        public readonly WordsLibrary words = new WordsLibrary();
        public readonly AudioLibrary audio = new AudioLibrary();

        public LibraryFile(string path)
        {
            Dictionary<string, List<string[]>> sections = new Dictionary<string, List<string[]>>();
            List<string[]> rows = null;

            // Lines are trimmed before the checks, so blank lines and indented "# note" lines are
            // both dropped.
            foreach (string line in File.ReadLines(path).Select(l => l.Trim()).Where(l => l != "" && !l.StartsWith("#")))
            {
                if (line.StartsWith("["))
                {
                    // "[jokes]" opens section "jokes". A later header with the same name replaces
                    // the earlier rows. The file must start with a header, because rows is null
                    // until one is read.
                    sections[line.Substring(1, line.IndexOf(']') - 1)] = rows = new List<string[]>();
                }
                else
                {
                    // "FOOD | Chefs | 1 0.5 0" gives three trimmed fields, so a text field cannot
                    // itself contain a |.
                    rows.Add(line.Split('|').Select(f => f.Trim()).ToArray());
                }
            }

            // Each section read here must be present, or the dictionary indexer throws
            // KeyNotFoundException. Category rows are name, display name, colour and chemistry.
            StandIn.Set(categories, ("categories", sections["categories"].Select(f => StandIn.Set(new Category(), ("category", Topic(f[0])), ("categoryDisplayName", f[1]), ("color", Colour(f[2])), ("chemistryTable", Chemistry(f[3])))).ToList()));
            StandIn.Set(prompts, ("prompts", sections["prompts"].Select(f => StandIn.Set(new Prompt(), ("category", Topic(f[0])), ("promptDisplayName", f[1]), ("prompt", f[2]))).ToList()));
            StandIn.Set(jokes, ("jokes", sections["jokes"].Select(f => StandIn.Set(new Joke(), ("category", Topic(f[0])), ("joke", f[1]))).ToList()));
            StandIn.Set(words, ("setups", Words<Setup>(sections["setups"])), ("punchlines", Words<Punchline>(sections["punchlines"])));
            // Only the first field of a sound row is used, as both the sound ID and the clip's
            // name.
            StandIn.Set(audio, ("allAudioEffects", sections["sounds"].Select(f => new AudioEffects { sound_ID = f[0], clip = new AudioClip { name = f[0] } }).ToList()));
        }

        private static List<T> Words<T>(List<string[]> rows) where T : Word, new()
        {
            return rows.Select(f => StandIn.Set(new T(), ("category", Topic(f[0])), ("word", f[1]))).ToList();
        }

        private static CATEGORY Topic(string name)
        {
            // Enum.Parse is case-sensitive and throws on an unknown name. It also accepts a
            // number, so "2" gives SCIENCE.
            return Enum.Parse<CATEGORY>(name);
        }

        private static Color Colour(string rgb)
        {
            // "1 0.5 0" gives (1, 0.5, 0) with alpha fixed at 1, whatever the machine's locale. A
            // double space yields an empty field, which float.Parse rejects.
            float[] channels = rgb.Split(' ').Select(c => float.Parse(c, CultureInfo.InvariantCulture)).ToArray();
            return new Color(channels[0], channels[1], channels[2], 1);
        }

        /// <summary>
        /// A chemistry row gives one number for every CATEGORY, in the enum's order.
        /// </summary>
        private static List<Category_ChemistryData> Chemistry(string row)
        {
            // "3 -1  2 0" gives ANIMALS 3, FOOD -1, SCIENCE 2, SPORTS 0, with the empty entry
            // skipped. A fifth number would become (CATEGORY)4.
            return row.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select((n, i) => new Category_ChemistryData { category = (CATEGORY)i, chemistry = int.Parse(n) }).ToList();
        }
    }
}
