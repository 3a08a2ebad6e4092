/*
 * Holds one prize: a reward id and a count set by the constructor, plus a weight adjustment and
 * weapon part that are only set through its methods.
 */
using UnityEngine;

public class Reward
{
	/// <summary>
	/// Public flag with no logic attached in this class.
	/// </summary>
	public bool				isCollected;
	public RewardID			rewardID;
	private int				rewardCount;
	/// <summary>
	/// How likely the reward is drawn for a scratch card slot, against the other rewards' chances.
	/// </summary>
	public float			dropChance;
	private float			weightAdjustment;
	private WeaponPartID	weaponPartID;

    //---------------------------------------------------------------------------------------------------
	public Reward()
	{
	}

    //---------------------------------------------------------------------------------------------------
	public Reward(RewardID iRewardID, int iCount)
	{
		rewardID = iRewardID;
		// The count is kept in a private field; the parameterless constructor leaves it at 0 and
		// rewardID at the enum's default.
		rewardCount = iCount;
	}

	public int count
	{
		get { return rewardCount; }
	}

    //---------------------------------------------------------------------------------------------------
	private void SetAsWeaponPart(WeaponPartID iWeaponPartID, float iWeightAdjustment)
	{
		// Private, so only this class can mark a reward as a weapon part and set its weight along
		// with it.
		weaponPartID = iWeaponPartID;
		weightAdjustment = iWeightAdjustment;
	}

    //---------------------------------------------------------------------------------------------------
	public void SetWeightAdjustment(float iWeightAdjustment)
	{
		weightAdjustment = iWeightAdjustment;
	}
}
