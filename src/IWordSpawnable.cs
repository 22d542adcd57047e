/// <summary>
/// Marks a belt that spawns words.
/// </summary>
public interface IWordSpawnable
{
}
