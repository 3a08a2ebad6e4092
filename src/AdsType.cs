/// <summary>
/// Kinds of ads the ad networks show.
/// </summary>
public enum AdsType
{
	INTERSTITIAL,
	MORE_APPS,
	VIDEO
}
