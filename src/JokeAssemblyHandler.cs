/*
 * Holds the player's current choice: at most one setup and one punchline. A pressed word is taken
 * only when its slot is empty; taking it shows the slot's delete button, broadcasts the change for
 * GameManager and calls OnSuccessful. Deleting a word empties the slot and broadcasts null. Awake
 * and each new round empty both slots, and JokeSubmitted sends the current pair, either part of
 * which may be null.
 */
using System;
using VALBETIX.Utilities.General;
using PelviRix.Audio;
using UnityEngine.UI;
using UnityEngine;

public class JokeAssemblyHandler : MonoBehaviour, IJokeHandleable
{
    public static Action<Setup> OnSetupSelectedHasChanged;

    private Setup currentSetupSelected;

    public Button deleteSelectedSetupButton;

    public static Action<Punchline> OnPunchlineSelectedHasChanged;

    private Punchline currentPunchlineSelected;

    public Button deleteSelectedPunchlineButton;

    private void OnEnable()
    {
        GameManager.OnNewRound += Initialise;
        // When the countdown ends, the current selection is submitted automatically.
        GameManager.OnAutoTimerHasEnded += JokeSubmitted;
        
    }

    private void OnDisable()
    {
        GameManager.OnNewRound -= Initialise;
        GameManager.OnAutoTimerHasEnded -= JokeSubmitted;
    }

    private void Awake()
    {
        // Both delete buttons must be assigned, since they are hidden here before any round
        // starts.
        Initialise();
    }

    public void Initialise()
    {
        currentSetupSelected = null;
        deleteSelectedSetupButton.gameObject.SetActive(false);

        currentPunchlineSelected = null;
        deleteSelectedPunchlineButton.gameObject.SetActive(false);
    }

    #region Setup

    public void SetupWordPressed(Setup setup, Action OnSuccessful)
    {
        // A press while a setup is already chosen is ignored: no event is raised and OnSuccessful
        // is not called.
        if (currentSetupSelected == null)
        {
            this.currentSetupSelected = setup;
            deleteSelectedSetupButton.gameObject.SetActive(true);

            OnSetupSelectedHasChanged?.Invoke(setup);
            OnSuccessful?.Invoke();
        }
    }

    public void SetupWordDeleted()
    {
        this.currentSetupSelected = null;
        deleteSelectedSetupButton.gameObject.SetActive(false);

        // Null marks the slot as empty, so GameManager's scoring adds 0 for it.
        OnSetupSelectedHasChanged?.Invoke(null);

        MonoSingleton<AudioManager>.Instance.PlaySoundEffect("audio_word_unselected");
    }

    #endregion

    #region Punchline

    public void PunchlineWordPressed(Punchline punchline, Action OnSuccessful)
    {
        if (currentPunchlineSelected == null)
        {
            this.currentPunchlineSelected = punchline;
            deleteSelectedPunchlineButton.gameObject.SetActive(true);

            OnPunchlineSelectedHasChanged?.Invoke(punchline);
            
            OnSuccessful?.Invoke();
        }
    }

    public void PunchlineWordDeleted()
    {
        this.currentPunchlineSelected = null;
        deleteSelectedPunchlineButton.gameObject.SetActive(false);

        OnPunchlineSelectedHasChanged?.Invoke(null);

        MonoSingleton<AudioManager>.Instance.PlaySoundEffect("audio_word_unselected");
    }

    #endregion

    public void JokeSubmitted()
    {
        MonoSingleton<GameManager>.Instance.SubmitJoke(currentSetupSelected, currentPunchlineSelected);
    }
}
