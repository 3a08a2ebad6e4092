using UnityEngine;

/// <summary>
/// The boss in play: its body parts read their damage from it.
/// </summary>
public class BossScript : MonoBehaviour
{
	/// <summary>
	/// How damaged a body part looks, 0 when unhurt.
	/// </summary>
	public int BodyDamageLevel(BodyPartType iBodyPartType)
	{
		return 0;
	}
}
