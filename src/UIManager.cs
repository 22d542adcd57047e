/*
 * Keeps the game screen in step with static game events while enabled, rewriting the joke, prompt,
 * quota, score and countdown text and rebuilding the chemistry table for each new prompt. It also
 * toggles groups of objects by index, resizes the table button and fades a full-screen image.
 */
using DG.Tweening;
using VALBETIX.Utilities.General;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Category = LibraryAssets.Category;
using TMPro;
using System;

namespace PelviRix.UI
{
    public class UIManager : ManagerComponentBase<UIManager>
    {
        /// <summary>
        /// Each entry is a group of objects switched together by DisplayUI, and its list index is
        /// the layer number.
        /// </summary>
        [SerializeField] List<UI> uI = new List<UI>();

        [SerializeField] TMP_Text jokeText, audienceTypePromptText;
        [SerializeField] TMP_Text jokeQuotaText, totalScoreText;
        [SerializeField] TMP_Text countdownText;
        [SerializeField] Image fade;
        [SerializeField] Button chemistryTableDisplayButton;
        [SerializeField] TMP_Text chemistryTablePromptText;

        [SerializeField] GameObject chemistryTableDisplay;
        [SerializeField] ChemistryAgent chemistryTablePrefab;
        List<ChemistryAgent> chemistryAgents = new List<ChemistryAgent>();

        private bool isDisplayOpen;
        /// <summary>
        /// Each subscription has a matching removal in OnDisable, so the static events stop calling
        /// a disabled manager.
        /// </summary>
        private void OnEnable()
        {
            GameManager.OnAssembledJokeChanged += ChangeJokeText;
            GameManager.OnAudiencePromptChanged += ChangeAudiencePromptText;
            GameManager.OnAudiencePromptChanged += ChangeAudienceChemistryTable;
            GameManager.OnChangeJokeQuota += ChangeJokeQuotaDisplayText;
            GameManager.OnTotalScoreChanged += ChangeTotalScoreDisplayText;
            GameManager.OnTimerChanged += UpdateTimer;
        }
        private void OnDisable()
        {
            GameManager.OnAssembledJokeChanged -= ChangeJokeText;
            GameManager.OnAudiencePromptChanged -= ChangeAudiencePromptText;
            GameManager.OnAudiencePromptChanged -= ChangeAudienceChemistryTable;
            GameManager.OnChangeJokeQuota -= ChangeJokeQuotaDisplayText;
            GameManager.OnTotalScoreChanged -= ChangeTotalScoreDisplayText;
            GameManager.OnTimerChanged -= UpdateTimer;
        }
        /// <summary>
        /// JokeString is a format string whose {0} slot takes the setup and {1} the punchline; a
        /// word not yet chosen shows as a coloured blank line.
        /// </summary>
        private void ChangeJokeText(Joke joke, Setup setup, Punchline punchline)
        {
            jokeText.text = string.Format(joke.JokeString, setup != null ? $"<color=#f7b7e6>{setup.WordText}</color>" : "<color=#f7b7e6>________</color>", punchline != null ? $"<color=#bcf7b7>{punchline.WordText}</color>" : "<color=#bcf7b7>________</color>");
        }
        private void ChangeAudiencePromptText(Prompt prompt)
        {
            audienceTypePromptText.text = string.Format("The audience likes {0}", prompt.PromptText);
        }
        public void DisplayUI(int layer, bool active)
        {
            // An index outside the list throws, and every object in the chosen group gets the same
            // active state.
            uI[layer].contents.ForEach(u => u.SetActive(active));
        }

        private void ChangeAudienceChemistryTable(Prompt prompt)
        {
            Category category = library.GetCategoryLibrary().GetCategoryFromEnum(prompt.CATEGORY);

            // Destroy is deferred to the end of the frame, so the old agents still compare
            // non-null below and every entry is removed, leaving the list empty so that index i
            // matches the agent just added.
            chemistryAgents.ForEach(c => Destroy(c.gameObject));
            chemistryAgents.RemoveAll((c) => c.gameObject != null);

            chemistryTablePromptText.text = prompt.PromptDisplayName;

            // One agent per chemistry entry, showing the related category's name and colour and
            // the chemistry value as text.
            for (int i = 0; i< category.ChemistryTable.Count; i++)
            {
                chemistryAgents.Add(Instantiate(chemistryTablePrefab, chemistryTableDisplay.transform));
            
                Category category_ChemistryCategory = library.GetCategoryLibrary().GetCategoryFromEnum(category.ChemistryTable[i].category);
                chemistryAgents[i].Initialise(category_ChemistryCategory.CategoryDisplayName, category.ChemistryTable[i].chemistry.ToString(), category_ChemistryCategory.Color);
            }
        }
        private void UpdateTimer(float time)
        {
            // One decimal place, so 4.26 displays as 4.3.
            countdownText.text = "AUTO SUBMIT COUNTDOWN : "+time.ToString("0.0");
        }
        private void ChangeJokeQuotaDisplayText(int quota)
        {
            jokeQuotaText.text = $"REQUIRED LAUGHS: {quota}";
        }
        private void ChangeTotalScoreDisplayText(int score)
        {
            totalScoreText.text = $"TOTAL SCORE: {score}";
        }
        public void DisplayTableToggle()
        {
            // Opening grows the button to 1000 by 300 and closing shrinks it to 160 by 80, over a
            // tenth of a second.
            isDisplayOpen = !isDisplayOpen;

            Vector2 size = isDisplayOpen ? new Vector2(1000, 300) : new Vector2(160, 80);
            chemistryTableDisplayButton.GetComponent<RectTransform>().DOSizeDelta(size, 0.1f);
        }
        public void FadeIn(float duration, Action OnComplete)
        {
            // The callback is optional here and runs once the image is fully opaque.
            fade.DOFade(1, duration).OnComplete(()=> { OnComplete?.Invoke(); });
        }
        public void FadeOut(float duration)
        {
            fade.DOFade(0, duration);
        }
        [Serializable]
        class UI
        {
            public List<GameObject> contents = new List<GameObject>();
        }
    }
}
