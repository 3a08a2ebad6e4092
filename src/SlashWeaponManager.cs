using UnityEngine;

/// <summary>
/// Manager of a slashed weapon: the weapon on its own object follows the finger, slashing while it
/// touches and done when it lifts.
/// </summary>
public class SlashWeaponManager : WeaponManager
{
	protected SlashWeaponScript slashWeaponScript;

	protected override void Awake()
	{
		base.Awake();
		slashWeaponScript = GetComponent<SlashWeaponScript>();
	}

	public override void WeaponManagerAction(GameObject iTouchedGO, Vector3 iBeganPos, Vector3 iEndedPos, TouchType iTouchType)
	{
		if ( iTouchType == TouchType.Ended )
			slashWeaponScript.DoneSlash();
		else
			slashWeaponScript.DoSlash(iTouchedGO, iBeganPos, iEndedPos);
	}
}
