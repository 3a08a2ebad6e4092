using UnityEngine;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// The scratch cards' prizes, read from Documents/ScratchCardInfo: each reward's amount and drop
/// chance, and which cards hide the grand prize. Each reward's sprite is named after its RewardID
/// with a trailing underscore; its frame is the reward's rect in the prize atlas (spriteRect for a
/// reward the file does not name).
/// </summary>
public static class ScratchCardDatabase
{
	public static Dictionary<string, SpriteState> spriteStates;

	private static JsonData info;

	/// <summary>
	/// One Reward for each RewardID, in the enum's order; a reward the file does not name is worth
	/// nothing and never drawn.
	/// </summary>
	public static Reward[] GetNewCard(int iCardsScratched)
	{
		Load();
		RewardID[] rewardIDs = (RewardID[])System.Enum.GetValues(typeof(RewardID));
		Reward[] rewards = new Reward[rewardIDs.Length];
		for (int count = 0; count < rewardIDs.Length; ++count)
		{
			JsonData reward = info["rewards"].Keys.Contains(rewardIDs[count].ToString()) ? info["rewards"][rewardIDs[count].ToString()] : null;
			rewards[count] = new Reward(rewardIDs[count], reward != null ? (int)reward["count"] : 0);
			rewards[count].dropChance = reward != null ? (float)(double)reward["dropChance"] : 0;
		}
		return rewards;
	}

	public static bool IsHiddenGrandPrizeCard(int iCardsScratched)
	{
		Load();
		foreach (JsonData card in info["hiddenGrandPrizeCards"])
			if ((int)card == iCardsScratched)
				return true;
		return false;
	}

	public static string GetMainSpriteNameForReward(RewardID iRewardID)
	{
		return iRewardID + "_";
	}

	private static void Load()
	{
		if (info != null)
			return;
		info = JsonMapper.ToObject(Resources.Load<TextAsset>(GHConst.SCRATCH_CARD_INFO_FILE).text);
		spriteStates = new Dictionary<string, SpriteState>();
		foreach (RewardID rewardID in System.Enum.GetValues(typeof(RewardID)))
		{
			string name = GetMainSpriteNameForReward(rewardID);
			JsonData rect = info["rewards"].Keys.Contains(rewardID.ToString()) ? info["rewards"][rewardID.ToString()]["rect"] : info["spriteRect"];
			SpriteState state = new SpriteState(name, "Scratch/" + name);
			state.frameInfo = new CSpriteFrame();
			state.frameInfo.uvs = new Rect((int)rect[0], (int)rect[1], (int)rect[2], (int)rect[3]);
			spriteStates[name] = state;
		}
	}
}
