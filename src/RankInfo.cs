using UnityEngine;

/// <summary>
/// One rank entry. All setters are private, so only the
/// constructor can set the values.
/// </summary>
public class RankInfo 
{
	private string[] fullRankTitle;
	private string[] rankTitle;
	private int _level;
	private int _rewardDiamonds;
	private float _levelUpCostDiamonds;
	private float _xpToLevelUp;
	
	public int level
	{
		get { return _level; } private set { _level = value; }
	}
	
	public int rewardDiamonds
	{
		get { return _rewardDiamonds; } private set { _rewardDiamonds = value; }
	}
	
	public float levelUpCostDiamonds
	{
		get { return _levelUpCostDiamonds; } private set { _levelUpCostDiamonds = value; }
	}
	
	public float xpToLevelUp
	{
		get { return _xpToLevelUp; } private set { _xpToLevelUp = value; }
	}

	public RankInfo( int iLevel, 
					string[] iFullRankTitle, string[] iRankTitle,
					int iRewardDiamonds, float iLevelUpCostDiamonds, float iXpToLevelUp)
	{
		level = iLevel;
		fullRankTitle = iFullRankTitle;
		rankTitle = iRankTitle;
		rewardDiamonds = iRewardDiamonds;
		levelUpCostDiamonds = iLevelUpCostDiamonds;
		xpToLevelUp = iXpToLevelUp;
	}

	/// <summary>
	/// The rank's short title in the game's language, or in English where it has none.
	/// </summary>
	public string GetRankTitle()
	{
		int language = (int)GameModel.language;
		return language < rankTitle.Length ? rankTitle[language] : rankTitle[0];
	}
}
