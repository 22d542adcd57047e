/*
 * Plays a crowd member's reaction animations. While enabled, the component listens to
 * AudienceManager.OnAudienceReact. Each reaction starts a coroutine that sets the matching
 * Animator trigger, waits the given duration, then sets "EndReaction".
 */
using System.Collections;
using UnityEngine;

public class Audience : MonoBehaviour
{
    /// <summary>
    /// The Animator is looked up with GetComponentInChildren on every access rather than stored
    /// once.
    /// </summary>
    private Animator Animator => GetComponentInChildren<Animator>();

    private void OnEnable()
    {
        AudienceManager.OnAudienceReact += AudienceReaction;
    }

    private void OnDisable()
    {
        AudienceManager.OnAudienceReact -= AudienceReaction;
    }

    private void AudienceReaction(AUDIENCE_REACTION reaction, float duration)
    {
        StartCoroutine(AudienceReactionCoroutine(reaction, duration));
    }

    IEnumerator AudienceReactionCoroutine(AUDIENCE_REACTION reaction, float duration)
    {
        switch (reaction)
        {
            case AUDIENCE_REACTION.SAD:
                Animator.SetTrigger("Sad");
                break;

            case AUDIENCE_REACTION.NEUTRAL_HAPPY:
                Animator.SetTrigger("NeutralHappy");
                break;

            case AUDIENCE_REACTION.HAPPY:
                Animator.SetTrigger("Happy");
                break;
        }

        yield return new WaitForSeconds(duration);
        Animator.SetTrigger("EndReaction");
    }
}
