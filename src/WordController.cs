/*
 * Base for a conveyor word button: Initialise shows a word's text and its category's name and
 * colour, Move slides it linearly to a target and destroys it when the tween ends, and Delete
 * stops the tween and destroys it early. Hovering scales the background up by a fifth and leaving
 * restores it.
 */
using DG.Tweening;
using LibraryAssets;
using VALBETIX.Utilities.General;
using PelviRix.Audio;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;

public abstract class WordController : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    protected Word word;
    [SerializeField] Button wordButton;
    [SerializeField] Image wordBackground;
    [SerializeField] TMP_Text wordText;
    [SerializeField] TMP_Text wordCategoryText;

    /// <summary>
    /// Both lookups go through the helper on every access and are not cached.
    /// </summary>
    protected ILibraryable library => UtilityFuncs.FindInterfaceInScene<ILibraryable>();
    protected IJokeHandleable jokeHandleable => UtilityFuncs.FindInterfaceInScene<IJokeHandleable>();
    protected Tween moveTween;

    public virtual void OnWordPressed()
    {
        AudioManager.Instance.PlaySoundEffect("audio_word_selected");
        Delete();
    }
    public void Initialise(Word word)
    {
        this.word = word;
        wordText.text = word.WordText;
        wordButton.image.color = library.GetCategoryLibrary().GetCategoryFromEnum(word.Category).Color;
        wordCategoryText.text = library.GetCategoryLibrary().GetCategoryFromEnum(word.Category).CategoryDisplayName;
    }
    public void Move(Transform toPosition, float duration)
    {
        // With DOTween's default auto-kill, finishing the move also kills the tween, so a word
        // that reaches the end point destroys itself.
        moveTween = transform.DOMove(toPosition.position, duration).SetEase(Ease.Linear).OnKill(() =>
        {
            Destroy(gameObject);
        });
    }
    public void Delete()
    {
        // Killing the tween runs its OnKill callback, which also queues Destroy; the call below
        // covers words that were never moved.
        if (moveTween != null && moveTween.IsActive())
            moveTween.Kill();
        Destroy(gameObject);
    }
    #region Misc
    public void OnPointerEnter(PointerEventData eventData)
    {
        AudioManager.Instance.PlaySoundEffect("audio_hover_click");
        if (IsValidObject(wordBackground?.rectTransform?.gameObject))
        {
            wordBackground.rectTransform.DOScale(Vector3.one * 1.2f, 0.1f);

        }
    }
    public void OnPointerExit(PointerEventData eventData)
    {
        if (IsValidObject(wordBackground?.rectTransform?.gameObject))
        {
            wordBackground.rectTransform.DOScale(Vector3.one, 0.1f);
        }
    }

    private bool IsValidObject(GameObject obj)
    {
        return obj != null && obj.activeInHierarchy;
    }
    #endregion Misc
}
