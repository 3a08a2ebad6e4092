/// <summary>
/// Keeps what the player's next share would be about: the last reward picked up.
/// </summary>
public class HelpAndFacebook
{
	public enum FacebookShareContext
	{
		NONE,
		SCRATCH_CARD
	}

	public static HelpAndFacebook HelpAndFacebookInstance = new HelpAndFacebook();

	public RewardID shareReward { get; private set; }
	public FacebookShareContext shareContext { get; private set; }

	public void RefreshShareContextBasedOnReward(RewardID iRewardID)
	{
		shareReward = iRewardID;
	}

	public void FacebookShareRefreshContext(FacebookShareContext iContext)
	{
		shareContext = iContext;
	}
}
