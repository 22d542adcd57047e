/// <summary>
/// The joke topics that prompts, jokes, words and chemistry rows are sorted by.
/// </summary>
public enum CATEGORY
{
    ANIMALS,
    FOOD,
    SCIENCE,
    SPORTS
}
