/*
 * Turns a joke's score into one of three crowd reactions and plays matching sound.
 * PlayAudienceReaction picks a random clip from that reaction's list, then broadcasts
 * OnAudienceReact so each enabled Audience animates for the given duration. PlayHostReaction
 * sometimes adds a host line for reactions other than SAD. SpeakerTalking drives the speaker's
 * "Talk" animator flag.
 */
using System.Collections.Generic;
using PelviRix.Audio;
using UnityEngine;
using System;
using Random = UnityEngine.Random;
using VALBETIX.Utilities.General;

public enum AUDIENCE_REACTION
{
    SAD,
    NEUTRAL_HAPPY,
    HAPPY
}

public class AudienceManager : ManagerComponentBase<AudienceManager>
{
    public static Action<AUDIENCE_REACTION, float> OnAudienceReact;

    [SerializeField] private List<string> unhappySoundEffects = new();
    [SerializeField] private List<string> neutralHappySoundEffects = new();
    [SerializeField] private List<string> happySoundEffects = new();

    public Animator speaker;

    [SerializeField]
    private string hostNeutralHappySoundEffects;
    [SerializeField]
    private string hostHappySoundEffects;

    public void PlayAudienceReaction(AUDIENCE_REACTION reaction, float duration)
    {
        switch (reaction)
        {
            case AUDIENCE_REACTION.SAD:
                MonoSingleton<AudioManager>.Instance.PlayRandomSoundEffect(unhappySoundEffects);
                break;

            case AUDIENCE_REACTION.NEUTRAL_HAPPY:
                MonoSingleton<AudioManager>.Instance.PlayRandomSoundEffect(neutralHappySoundEffects);
                break;

            case AUDIENCE_REACTION.HAPPY:
                MonoSingleton<AudioManager>.Instance.PlayRandomSoundEffect(happySoundEffects);
                break;
        }

        // The sound starts first; the event is raised only when something has subscribed.
        OnAudienceReact?.Invoke(reaction, duration);
    }

    public void SpeakerTalking(bool active)
    {
        speaker.SetBool("Talk", active);
    }

    public void PlayHostReaction(AUDIENCE_REACTION reaction)
    {
        // Integer Random.Range excludes its upper bound, so rand is 0, 1 or 2 and the host speaks
        // one time in three; SAD never has a host line.
        int rand = Random.Range(0, 3);

        if (rand == 0)
        {
            switch (reaction)
            {
                case AUDIENCE_REACTION.NEUTRAL_HAPPY:
                    MonoSingleton<AudioManager>.Instance.PlaySoundEffect(hostNeutralHappySoundEffects);
                    break;

                case AUDIENCE_REACTION.HAPPY:
                    MonoSingleton<AudioManager>.Instance.PlaySoundEffect(hostHappySoundEffects);
                    break;
            }
        }
    }

    public AUDIENCE_REACTION GetAudienceReactionFromQuota(int quota, int score)
    {
        // The HAPPY threshold lies halfway between the quota and 200, with the half floored by
        // integer division. Example: quota 70 gives scoreReaction 130 and threshold 70 + 65 = 135,
        // so a score of 60 is SAD, 100 is NEUTRAL_HAPPY and 135 or more is HAPPY.
        int scoreReaction = 200 - quota;

        if (score < quota + scoreReaction / 2)
        {
            if (score < quota)
            {
                return AUDIENCE_REACTION.SAD;
            }

            return AUDIENCE_REACTION.NEUTRAL_HAPPY;
        }

        return AUDIENCE_REACTION.HAPPY;
    }
}
