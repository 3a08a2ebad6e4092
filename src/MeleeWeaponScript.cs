using UnityEngine;

/// <summary>
/// A weapon swung at the boss: it may hit again once its contact has ended.
/// </summary>
public class MeleeWeaponScript : WeaponScript
{
	protected virtual void OnCollisionExit(Collision iCollision)
	{
		hasCollided = false;
	}
}
