/*
 * Asset holding one joke's text and its category; GameManager draws one at random each round.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "PelviRix/Jokes/Joke", fileName = "Joke_NAME")]
public class Joke : ScriptableObject
{
    [SerializeField] private string joke;
    public string JokeString => joke;

    [SerializeField] private CATEGORY category;
    public CATEGORY Category => category;
}
