/*
 * Asset holding the jokes GameManager draws from at random; the list must not be empty when a
 * round starts.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName = "PelviRix/Jokes/JokeLibrary", fileName = "JokeLibrary")]
public class JokeLibrary : ScriptableObject
{
    [SerializeField] private List<Joke> jokes = new();
    public List<Joke> Jokes => jokes;
}
