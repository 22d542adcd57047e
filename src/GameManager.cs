/*
 * Runs the game loop. After the intro cutscene it starts a round: a random prompt and joke,
 * restarted word conveyors, and a quota and countdown that both tighten as jokeCount grows.
 * Selections from JokeAssemblyHandler are mirrored into currentSetup and currentPunchline and
 * rebroadcast through OnAssembledJokeChanged. On submission the score is the summed category
 * chemistry and the audience reacts during a camera pan. A score below the quota plays the closing
 * cutscene and loads scene 0; otherwise the next round starts.
 */
using System;
using VALBETIX.Utilities.General;
using PelviRix.Audio;
using PelviRix.UI;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class GameManager : ManagerComponentBase<GameManager>
{
    public static Action OnNewRound;
    public static Action<Joke, Setup, Punchline> OnAssembledJokeChanged;
    public static Action<Prompt> OnAudiencePromptChanged;

    public static Action<int> OnChangeJokeQuota;
    /// <summary>
    /// Replaced each round by InitialiseJokeQuota; both the reaction and the lose check compare the
    /// score against it.
    /// </summary>
    private int currentJokeQuota = 10;
    [SerializeField] private int minimumJokeQuota = 10;
    [SerializeField] private int maximumJokeQuota = 180;
    private const int JOKE_QUOTA_MULTIPLIER = 12;

    public static Action<int> OnTotalScoreChanged;

    [SerializeField] private float minimumAutoTimer = 5.0f;
    [SerializeField] private float maximumAutoTimer = 30.0f;
    private float currentAutoTimer = 30.0f;
    private const float TIMER_MULTIPLIER = 2f;

    public static Action<float> OnTimerChanged;
    public static Action OnAutoTimerHasEnded;

    public WordConveyor setupWordConveyor;
    public WordConveyor punchlineWordConveyor;

    private int jokeCount = 0;
    private int totalScore = 0;

    /// <summary>
    /// Update counts down from timeWhenTimerStarted only while isTimerActive is set; SubmitJoke
    /// clears it.
    /// </summary>
    private bool isTimerActive = false;
    private float timeWhenTimerStarted = 0;

    private Prompt currentPrompt;
    private Joke currentJoke;
    private Setup currentSetup;
    private Punchline currentPunchline;

    private void OnEnable()
    {
        CameraManager.OnStartCutsceneEnded += InitialiseRound;
        JokeAssemblyHandler.OnSetupSelectedHasChanged += SetupHasChanged;
        JokeAssemblyHandler.OnPunchlineSelectedHasChanged += PunchlineHasChanged;
    }

    private void OnDisable()
    {
        CameraManager.OnStartCutsceneEnded -= InitialiseRound;
        JokeAssemblyHandler.OnSetupSelectedHasChanged -= SetupHasChanged;
        JokeAssemblyHandler.OnPunchlineSelectedHasChanged -= PunchlineHasChanged;
    }

    public void Start()
    {
        MonoSingleton<CameraManager>.Instance.PlayIntroductionCutscene(() =>
        {
            InitialiseRound();
            OnTotalScoreChanged?.Invoke(totalScore);
        });
    }

    private void Update()
    {
        if (this.isTimerActive)
        {
            // OnAutoTimerHasEnded is raised on each frame past the deadline until isTimerActive is
            // cleared. On that frame OnTimerChanged still receives the remaining time, which can
            // be slightly negative.
            if (timeWhenTimerStarted + currentAutoTimer <= Time.time)
            {
                OnAutoTimerHasEnded?.Invoke();
            }

            OnTimerChanged?.Invoke(timeWhenTimerStarted + currentAutoTimer - Time.time);
        }
    }

    #region Round

    /// <summary>
    /// OnNewRound fires first so listeners clear their selections before the new prompt and joke
    /// are broadcast. The conveyors, quota and timer all use jokeCount, which SubmitJoke has
    /// already incremented.
    /// </summary>
    private void InitialiseRound()
    {
        OnNewRound?.Invoke();

        InitialiseAudiencePrompt(GetRandomPrompt());
        InitialiseJoke(GetRandomJoke());

        InitialiseWordConveyor(jokeCount);
        InitialiseJokeQuota(jokeCount);
        InitialiseTimer(jokeCount);
    }
    #endregion

    #region Timer

    private void InitialiseTimer(int jokeCount)
    {
        // The countdown drops 2 s per joke from the maximum and is clamped at the minimum. With
        // the default fields, joke 0 gets 30 s, joke 5 gets 20 s, joke 12 gets 6 s, and from joke
        // 13 on (30 − 26 = 4) it stays at 5 s.
        this.currentAutoTimer = maximumAutoTimer - (TIMER_MULTIPLIER * jokeCount) >= minimumAutoTimer ? maximumAutoTimer - (TIMER_MULTIPLIER * jokeCount) : minimumAutoTimer;

        timeWhenTimerStarted = Time.time;

        this.isTimerActive = true;

        Debug.Log(this.currentAutoTimer);
    }
    #endregion

    #region Audience Prompt

    private void InitialiseAudiencePrompt(Prompt prompt)
    {
        this.currentPrompt = prompt;
        OnAudiencePromptChanged?.Invoke(prompt);
    }

    private void InitialiseJoke(Joke joke)
    {
        this.currentJoke = joke;
        // Clears the previous round's picks so the broadcast assembled joke starts with no setup
        // and no punchline.
        this.currentSetup = null;
        this.currentPunchline = null;

        OnAssembledJokeChanged?.Invoke(joke, null, null);
    }
    #endregion

    #region Word Conveyor

    private void InitialiseWordConveyor(int jokeCount)
    {
        // library performs a scene search for the ILibraryable on each read.
        this.setupWordConveyor.StartConveyor(jokeCount, library.GetWordsLibrary().GetSetupsAsWords());
        this.punchlineWordConveyor.StartConveyor(jokeCount, library.GetWordsLibrary().GetPunchlinesAsWords());
    }
    #endregion

    #region Joke Quota

    private void InitialiseJokeQuota(int jokeCount)
    {
        // Example: joke 5 gives 10 + 60 = 70. Once 10 + 12 × count passes 180, the quota stays
        // at the maximum.
        this.currentJokeQuota = this.minimumJokeQuota + (this.minimumJokeQuota + JOKE_QUOTA_MULTIPLIER * jokeCount  <= maximumJokeQuota ? JOKE_QUOTA_MULTIPLIER * jokeCount : maximumJokeQuota - this.minimumJokeQuota);
        OnChangeJokeQuota?.Invoke(currentJokeQuota);
    }
    #endregion

    #region Joke Selection

    private void SetupHasChanged(Setup setup)
    {
        this.currentSetup = setup;
        OnAssembledJokeChanged?.Invoke(this.currentJoke, setup, this.currentPunchline);
    }

    private void PunchlineHasChanged(Punchline punchline)
    {
        this.currentPunchline = punchline;
        OnAssembledJokeChanged?.Invoke(this.currentJoke, this.currentSetup, punchline);
    }

    public void SubmitJoke(Setup setup, Punchline punchline)
    {
        this.isTimerActive = false;

        MonoSingleton<AudioManager>.Instance.PlaySoundEffect("audio_submit_joke");

        this.jokeCount += 1;

        setupWordConveyor.StopConveyor();
        punchlineWordConveyor.StopConveyor();

        // Both the reaction and the lose check use this round's quota; currentJokeQuota is
        // replaced only when InitialiseRound runs after the pan.
        int score = GetQuotaCalc(this.currentPrompt, setup, punchline);
        AUDIENCE_REACTION reaction = MonoSingleton<AudienceManager>.Instance.GetAudienceReactionFromQuota(this.currentJokeQuota, score);

        this.totalScore += score;
        OnTotalScoreChanged?.Invoke(this.totalScore);

        // The pan waits 3 s, then the audience reacts for 3 s while the second 3 s wait runs; the
        // outcome is decided in the completion callback.
        MonoSingleton<CameraManager>.Instance.PlayAudiencePan(3, () => 
        {
            MonoSingleton<AudienceManager>.Instance.PlayAudienceReaction(reaction, 3);
        },
        () => 
        {
            if (score < currentJokeQuota)
            {
                GameLose();
                return;
            }

            MonoSingleton<AudienceManager>.Instance.PlayHostReaction(reaction);

            InitialiseRound();
        });
    }

    private void GameLose()
    {
        MonoSingleton<CameraManager>.Instance.PlayClosingCutscene(() =>
        {
            MonoSingleton<GameSceneManager>.Instance.ChangeScene(0);
        });
    }

    #endregion

    #region Randomisers

    private Joke GetRandomJoke()
    {
        // Integer Random.Range excludes the count, so the index is always in range; an empty joke
        // list throws.
        return library.GetJokeLibrary().Jokes[Random.Range(0, library.GetJokeLibrary().Jokes.Count)];
    }

    private Prompt GetRandomPrompt()
    {
        return library.GetPromptLibrary().Prompts[Random.Range(0, library.GetPromptLibrary().Prompts.Count)];
    }
    #endregion



    #region JokeCalculations

    /// <summary>
    /// Sums the chemistry of the setup's and the punchline's categories against the prompt's category.
    /// A missing setup or punchline adds nothing.
    /// </summary>
    private int GetQuotaCalc(Prompt prompt, Setup setup, Punchline punchline)
    {
        // Worked example: if the prompt category's table gives the setup's category 40 and the
        // punchline's 30, the score is 70, which meets a quota of 70.
        return ((setup != null ? library.GetCategoryLibrary().GetCategoryFromEnum(prompt.CATEGORY).ChemistryTable.Find(c => c.category == setup.Category).chemistry : 0) +
                (punchline != null ? library.GetCategoryLibrary().GetCategoryFromEnum(prompt.CATEGORY).ChemistryTable.Find(c => c.category == punchline.Category).chemistry : 0));
    }
    #endregion
}
