/*
 * Drives the title screen: on start the menu is shown and a full-screen image fades to
 * transparent, and each button plays a sound and then toggles the instructions panel, or fades the
 * image to opaque before loading scene 1 or quitting.
 */
using DG.Tweening;
using VALBETIX.Utilities.General;
using PelviRix.Audio;
using System;
using UnityEngine;
using UnityEngine.UI;

public class HomeUIManager : MonoBehaviour
{
    [SerializeField] Image fade;
    public GameObject UI, HowToPlay;
    void Start()
    {
        UI.SetActive(true);
        FadeOut(1, () => { });
    }

    public void PlayButtonPressed()
    {
        AudioManager.Instance.PlaySoundEffect("audio_game_started");
        UI.SetActive(false);
        // The menu is deactivated first so its buttons take no further input during the one-second
        // fade.
        FadeIn(1,() =>
        {
            GameSceneManager.Instance.ChangeScene(1);
        });
    }
    public void HowToPlayToggle()
    {
        AudioManager.Instance.PlaySoundEffect("audio_word_selected");
        HowToPlay.SetActive(!HowToPlay.activeSelf);
    }

    public void ExitButtonPressed()
    {
        AudioManager.Instance.PlaySoundEffect("audio_game_exit");
        FadeIn(1,()=> { Application.Quit(); });
    }

    public void FadeIn(float duration, Action OnComplete)
    {
        fade.DOFade(1, duration).OnComplete(() => { OnComplete(); });
    }
    public void FadeOut(float duration, Action OnComplete)
    {
        fade.DOFade(0, duration).OnComplete(() => { OnComplete(); });
    }
}
