/*
 * Scene component that hands out the four library assets through ILibraryable. Managers reach it
 * via ManagerComponentBase.library, which searches the scene for it on each access. Each getter
 * returns the assigned asset as it is.
 */
using UnityEngine;

public class LibaryHandler : MonoBehaviour, ILibraryable
{
    [SerializeField] private PromptLibrary promptLibrary;
    [SerializeField] private JokeLibrary jokeLibrary;
    [SerializeField] private CategoryLibrary categoryLibrary;
    [SerializeField] private WordsLibrary wordsLibrary;

    public PromptLibrary GetPromptLibrary()
    {
        return promptLibrary;
    }

    public JokeLibrary GetJokeLibrary()
    {
        return jokeLibrary;
    }

    public CategoryLibrary GetCategoryLibrary()
    {
        return categoryLibrary;
    }

    public WordsLibrary GetWordsLibrary()
    {
        return wordsLibrary;
    }
}
