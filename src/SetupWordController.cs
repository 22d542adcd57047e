/*
 * Passes its word, cast to Setup, to the scene's joke handler with a callback that plays a sound,
 * stops any movement and destroys this word.
 */
using DG.Tweening;
using VALBETIX.Utilities.General;
using PelviRix.Audio;
using UnityEngine;

public class SetupWordController : WordController
{
    public override void OnWordPressed()
    {
        jokeHandleable.SetupWordPressed(word as Setup, () =>
        {
            AudioManager.Instance.PlaySoundEffect("audio_word_selected");
            if (moveTween != null && moveTween.IsActive()) moveTween.Kill();
            Destroy(gameObject);
        });
    }
}
