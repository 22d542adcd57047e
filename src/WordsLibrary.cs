/*
 * Asset holding the setup and punchline words. The AsWords methods copy a list into a new
 * List<Word> for the conveyors, and the random pickers draw one entry with integer Random.Range.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[CreateAssetMenu(menuName = "PelviRix/Words/WordsLibrary", fileName = "WordsLibrary")]
public class WordsLibrary : ScriptableObject
{
    [SerializeField] private List<Setup> setups = new();
    [SerializeField] private List<Punchline> punchlines = new();

    /// <summary>
    /// Returns the stored list itself, so edits to it change the asset's list.
    /// </summary>
    public List<Setup> GetSetups()
    {
        return setups;
    }

    public List<Word> GetSetupsAsWords()
    {
        List<Word> words = new List<Word>();
        setups.ForEach(s => words.Add(s));

        return words;
    }

    public List<Punchline> GetPunchlines()
    {
        return punchlines;
    }

    public List<Word> GetPunchlinesAsWords()
    {
        List<Word> words = new List<Word>();
        punchlines.ForEach(p => words.Add(p));

        return words;
    }

    /// <summary>
    /// Setups and punchlines are pooled, so every word is equally likely whatever its kind; with 6
    /// setups and 4 punchlines a setup comes up 6 times in 10.
    /// </summary>
    public Word GetRandomWordFromLibrary()
    {
        List<Word> words = new List<Word>();
        setups.ForEach(s => words.Add(s));
        punchlines.ForEach(p => words.Add(p));

        return words[Random.Range(0, words.Count)];
    }

    public Setup GetRandomSetupFromLibrary()
    {
        return setups[Random.Range(0, setups.Count)];
    }

    public Punchline GetRandomPunchlineFromLibrary()
    {
        return punchlines[Random.Range(0, punchlines.Count)];
    }
}
