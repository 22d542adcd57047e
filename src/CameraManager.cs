/*
 * Switches between scene cameras and runs timed cutscenes as coroutines that report back through
 * callbacks. The audience pan hides UI group 2 while the speaker talks, then switches to camera 0
 * with a drum sting and calls OnPanComplete. After a second wait it returns to camera 1, restores
 * the UI and calls OnComplete. The introduction and closing cutscenes hide UI group 0, fade, play
 * host audio on camera 1 and finish through their callbacks.
 */
using PelviRix.Audio;
using PelviRix.UI;
using UnityEngine;
using System.Collections;
using System;
using System.Linq;
using VALBETIX.Utilities.General;

public class CameraManager : ManagerComponentBase<CameraManager>
{
    public static Action OnStartCutsceneEnded;

    [SerializeField] private GameObject[] allCameras;

    /// <summary>
    /// Every camera is deactivated first so only the chosen one is left active; cameraIndex must
    /// fall within allCameras or the indexing throws.
    /// </summary>
    public void ChangeCameraAngle(int cameraIndex)
    {
        for (int i = 0; i < allCameras.Length; i++)
        {
            allCameras[i].SetActive(false);
        }

        allCameras[cameraIndex].SetActive(true);
    }

    public void PlayAudiencePan(float time, Action OnPanComplete, Action OnComplete)
    {
        StartCoroutine(PlayAudiencePanCoroutine(time, OnPanComplete, OnComplete));
    }

    public void PlayIntroductionCutscene(Action OnComplete)
    {
        StartCoroutine(PlayGameIntroductionCutsceneCoroutine(OnComplete));
    }

    public void PlayClosingCutscene(Action OnComplete)
    {
        StartCoroutine(PlayGameClosingCutsceneCoroutine(OnComplete));
    }

    /// <summary>
    /// The pan lasts two waits of time each; with time 3 the reaction callback runs at 3 s and
    /// OnComplete at 6 s.
    /// </summary>
    IEnumerator PlayAudiencePanCoroutine(float time, Action OnPanComplete, Action OnComplete)
    {
        // init
        MonoSingleton<UIManager>.Instance.DisplayUI(2, false);
        MonoSingleton<AudioManager>.Instance.PlaySoundEffect("audio_player_gibberish");
        MonoSingleton<AudienceManager>.Instance.SpeakerTalking(true);

        // wait
        yield return new WaitForSeconds(time);

        // pan cutscene
        MonoSingleton<AudienceManager>.Instance.SpeakerTalking(false);
        // A fresh list of the four drum IDs is built on each call, and one of them is picked at
        // random.
        MonoSingleton<AudioManager>.Instance.PlayRandomSoundEffect(new string[] { "audio_drum_1", "audio_drum_2", "audio_drum_3", "audio_drum_4" }.ToList());
        ChangeCameraAngle(0);

        OnPanComplete?.Invoke();

        // wait
        yield return new WaitForSeconds(time);

        // end

        ChangeCameraAngle(1);
        MonoSingleton<UIManager>.Instance.DisplayUI(2, true);
        OnComplete?.Invoke();
    }

    IEnumerator PlayGameIntroductionCutsceneCoroutine(Action OnComplete)
    {
        MonoSingleton<UIManager>.Instance.DisplayUI(0, false);
        MonoSingleton<UIManager>.Instance.FadeOut(1);
        ChangeCameraAngle(1);

        // init
        MonoSingleton<AudioManager>.Instance.PlaySoundEffect("audio_light");

        // fade out, wait 1s
        yield return new WaitForSeconds(1);

        // play introduction, wait 10s
        MonoSingleton<AudioManager>.Instance.PlaySoundEffect("audio_host_introduction");
        // The intro UI comes back after 11 s in total: the 1 s fade wait plus 10 s of host audio.
        yield return new WaitForSeconds(10);

        // enable UI
        MonoSingleton<UIManager>.Instance.DisplayUI(0, true);

        // return action
        OnComplete?.Invoke();
    }

    IEnumerator PlayGameClosingCutsceneCoroutine(Action OnComplete)
    {
        MonoSingleton<UIManager>.Instance.DisplayUI(0, false);
        MonoSingleton<UIManager>.Instance.FadeOut(1);
        ChangeCameraAngle(1);

        // play closing, wait 5s
        MonoSingleton<AudioManager>.Instance.PlaySoundEffect("audio_host_closing");
        yield return new WaitForSeconds(5);

        // fade out
        MonoSingleton<UIManager>.Instance.FadeIn(1, () => 
        {
            // OnComplete runs from FadeIn's completion callback, so the closing lasts 5 s plus the
            // fade.
            OnComplete?.Invoke();
        });
    }
}
