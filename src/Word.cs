/*
 * Base asset for selectable words: their display text and the category used in chemistry scoring.
 */
using UnityEngine;

public abstract class Word : ScriptableObject
{
    [SerializeField] private string word;
    public string WordText => word;

    [SerializeField] private CATEGORY category;
    public CATEGORY Category => category;
}
