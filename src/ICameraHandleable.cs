/// <summary>
/// Marks a switcher of virtual cameras.
/// </summary>
public interface ICameraHandleable
{
}
