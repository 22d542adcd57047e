/*
 * Asset for an audience prompt. Its category picks which Category's chemistry table GameManager
 * scores words against; it also carries a display name and text.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "PelviRix/Prompts/Prompt", fileName = "Prompt_NAME")]
public class Prompt : ScriptableObject
{
    [SerializeField] private CATEGORY category;
    public CATEGORY CATEGORY => category;

    [SerializeField] private string promptDisplayName;
    public string PromptDisplayName => promptDisplayName;

    [SerializeField] private string prompt;
    public string PromptText => prompt;
}
