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
	/// <summary>
	/// The flame hurts a boss part it stays on once in this many seconds.
	/// </summary>
	public float burnInterval = 0.5f;
	public float fireRadius = 0.5f;
	private float burnTimer;

	/// <summary>
	/// The flame shows while the finger is down.
	/// </summary>
	protected override void Update()
	{
		flipCoolDownTimer -= Time.deltaTime;
		burnTimer -= Time.deltaTime;
		Flame.SetActive(isSpraying);
	}
	
	/// <summary>
	/// While the finger is down the flame reaches to it, the gun turned toward it (and to its side
	/// when the flip cool-down allows).
	/// </summary>
	public override void DoSlash(GameObject iTouchedGO, Vector3 iBeganPos, Vector3 iEndedPos)
	{
		Vector3 aim = iEndedPos - transform.position;
		if ( flipWeaponAction && (aim.x > 0) != onRight && flipCoolDownTimer <= 0 )
		{
			onRight = aim.x > 0;
			flipCoolDownTimer = flipCoolDownTime;
		}
		if ( aim.magnitude > minDistanceAwayToRotate )
			transform.rotation = Quaternion.Euler(0, 0, Mathf.Atan2(aim.y, aim.x) * Mathf.Rad2Deg);
		Flame.transform.position = iEndedPos;
		isSpraying = true;
		hasStarted = true;
	}
	
	public override void DoneSlash()
	{
		isSpraying = false;
	}
	
	protected override void OnTriggerEnter(Collider icollider)
	{
	}
	
	/// <summary>
	/// Unity calls this every physics step while a collider stays inside the trigger.
	/// A boss part in the flame is burned once every burnInterval, and what may burn around it
	/// catches fire.
	/// </summary>
	protected void OnTriggerStay(Collider iCollider)
	{
		if ( !isSpraying || burnTimer > 0 || !BossScript.IsCollideWithBoss(iCollider) )
			return;
		burnTimer = burnInterval;
		WeaponInteraction(iCollider, true);
		FlammableScript.StartFire(Flame.transform.position, fireRadius);
	}
}
