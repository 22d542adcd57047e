/// <summary>
/// Hands out the library assets of the scene.
/// </summary>
public interface ILibraryable
{
    PromptLibrary GetPromptLibrary();
    JokeLibrary GetJokeLibrary();
    CategoryLibrary GetCategoryLibrary();
    WordsLibrary GetWordsLibrary();
}
