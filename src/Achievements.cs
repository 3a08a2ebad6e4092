using System.Collections.Generic;

/// <summary>
/// The player's achievements: each one's progress, counted by its key.
/// </summary>
public static class Achievements
{
	public const string _21_KK = "_21_KK";
	public const string _23_KK = "_23_KK";

	public static Dictionary<string, int> progress = new Dictionary<string, int>();

	/// <summary>
	/// The achievement is reached, with that progress.
	/// </summary>
	public static void UnlockAchievement(string iKey, int iProgress)
	{
		progress[iKey] = iProgress;
	}

	public static void IncrementAchievement(string iKey, int iAmount)
	{
		int current;
		progress.TryGetValue(iKey, out current);
		progress[iKey] = current + iAmount;
	}
}
