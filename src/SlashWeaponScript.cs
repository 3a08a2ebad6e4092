using UnityEngine;

/// <summary>
/// A weapon worked by sliding a finger: its manager calls DoSlash while the finger moves and
/// DoneSlash when it lifts. By default the slash hurts each boss part its trigger enters.
/// </summary>
public class SlashWeaponScript : WeaponScript
{
	protected bool isSlashing;

	protected override void Update()
	{
		base.Update();
	}

	public virtual void DoSlash(GameObject iTouchedGO, Vector3 iBeganPos, Vector3 iEndedPos)
	{
		isSlashing = true;
		transform.position = iEndedPos;
	}

	public virtual void DoneSlash()
	{
		isSlashing = false;
	}

	protected virtual void OnTriggerEnter(Collider iCollider)
	{
		if ( isSlashing )
			WeaponInteraction(iCollider, true);
	}
}
