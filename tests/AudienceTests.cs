/*
 * Pins the audience reaction bands for a quota of 40 on a manager added to a bare GameObject, with
 * no scene loaded.
 */
using UnityEngine;
using Xunit;

namespace Tests
{
    public class AudienceTests
    {
        [Fact]
        public void ReactionBandsMeetAtTheQuotaAndHalfwayToTwoHundred()
        {
            AudienceManager audience = new GameObject("Audience Manager").AddComponent<AudienceManager>();

            Assert.Equal(AUDIENCE_REACTION.SAD, audience.GetAudienceReactionFromQuota(40, 39));
            Assert.Equal(AUDIENCE_REACTION.NEUTRAL_HAPPY, audience.GetAudienceReactionFromQuota(40, 40));
            Assert.Equal(AUDIENCE_REACTION.NEUTRAL_HAPPY, audience.GetAudienceReactionFromQuota(40, 119));
            // The happy band starts at 120, which is halfway from the quota of 40 to 200.
            Assert.Equal(AUDIENCE_REACTION.HAPPY, audience.GetAudienceReactionFromQuota(40, 120));
        }
    }
}
