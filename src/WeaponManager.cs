using UnityEngine;

/// <summary>
/// Base of every weapon's manager. Its static BossDeathDelegate tells the rest of the game that
/// the boss died, by which weapon and on which body part.
/// </summary>
public class WeaponManager : MonoBehaviour
{
	public delegate void BossDeathCallback(bool iIsDramaticKill, WeaponID iWeaponID, BodyPart iBodyPart, bool iHadCrown);
	public static BossDeathCallback BossDeathDelegate;
}
