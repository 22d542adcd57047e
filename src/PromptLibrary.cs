/*
 * Asset holding the prompts GameManager draws from at random each round.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName = "PelviRix/Prompts/PromptLibrary", fileName = "PromptLibrary")]
public class PromptLibrary : ScriptableObject
{
    [SerializeField] private List<Prompt> prompts = new ();
    public List<Prompt> Prompts => prompts;
}
