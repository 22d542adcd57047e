using System;

/// <summary>
/// Takes the words picked from the belts for the joke being assembled.
/// </summary>
public interface IJokeHandleable
{
    void SetupWordPressed(Setup setup, Action OnSuccessful);
    void PunchlineWordPressed(Punchline punchline, Action OnSuccessful);
}
