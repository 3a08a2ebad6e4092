using UnityEngine;

public class FlameThrowerGunWeaponScript : SlashWeaponScript
{
	protected bool isSpraying;
	public GameObject Flame;
	public float minDistanceAwayToRotate;
	public bool flipWeaponAction;
	protected bool onRight;
	protected float flipCoolDownTimer;
	public float flipCoolDownTime;
	private bool hasStarted;

	protected override void Update()
	{
	}
	
	protected override void OnTriggerEnter(Collider icollider)
	{
	}
	
	/// <summary>
	/// Unity calls this every physics step while a collider stays inside the trigger.
	/// </summary>
	protected void OnTriggerStay(Collider iCollider)
	{
	}
}
