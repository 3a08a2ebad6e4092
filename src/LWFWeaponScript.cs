using UnityEngine;

/// <summary>
/// A weapon drawn by a Flash animation (WeaponLWFScript on the same object or a child).
/// </summary>
public class LWFWeaponScript : WeaponScript
{
	protected WeaponLWFScript weaponLWFScript;

	protected override void Awake()
	{
		base.Awake();
		weaponLWFScript = GetComponentInChildren<WeaponLWFScript>();
	}
}
