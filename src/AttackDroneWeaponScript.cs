using UnityEngine;

/// <summary>
/// Drone weapon. It moves toward destinationPoint, fires on a repeating cooldown and flies off when
/// the boss dies.
/// </summary>
public class AttackDroneWeaponScript : WeaponScript {
	/// <summary>
	/// The boundary x.
	/// </summary>
	public float[] randomPositionRangeX, randomPositionRangeY;
	protected bool isMoving;
	protected float startMoveTime;
	public float moveSpeed;
	public float hoveringMovementFrequency;
	public float hoveringVelocity;
	private bool hoveringUp;
	public float initialCooldown;
	public float[] shootCooldown;
	private bool inCooldown;
	
	public GameObject laser;
	public float[] laserSpeed;
	public float[] rotateSpeed;
	public Transform laserEmitter;
	
	protected BossScript boss;
// Use this for initialization
	protected override void Start() {
		isMoving = true;

		// No reference to this lambda is kept, so it cannot be removed from the static delegate
		// later.
		WeaponManager.BossDeathDelegate += (iIsDramaticKill, iWeaponID, iBodyPart, iHadCrown) => FlyAway();

		// The first cooldown begins after initialCooldown seconds.
		StartCoroutine(Timer.Instance.WaitSeconds(initialCooldown, Cooldown));

	}
	
	protected override void Update()
	{
		base.Update();
		// Moves at moveSpeed units/s. At the destination the normalized vector is zero, so the
		// drone stays put.
		gameObject.transform.position += moveSpeed * (destinationPoint - transform.position).normalized * Time.deltaTime;
	}
	
	protected void FixedUpdate()
	{
	}

	public override void InitWeaponScript(Vector3 iWeaponPosition, int iWeaponLevel)
	{
		// Drones on the right half (x ≥ 0) mirror child 0's sprite, which must have a tk2dSprite.
		if(transform.position.x >=0)
		{
			tk2dSprite sprite = transform.GetChild(0).gameObject.GetComponent<tk2dSprite>();
			sprite.scale = new Vector3(-sprite.scale.x, sprite.scale.y, sprite.scale.z);
		}
		
	}

	void ChangeHoveringDirection(){
		hoveringUp = !hoveringUp;
	}

	void Cooldown()
	{
		inCooldown = true;
		// shootCooldown needs an entry for every level. The callback clears inCooldown and at once
		// calls Cooldown again, which sets it back, so the chain repeats every cooldown period.
		StartCoroutine(Timer.Instance.WaitSeconds(shootCooldown[currentLevel], ()=>{ inCooldown = false; Cooldown();}));
	}
	
	void FlyAway()
	{
		isMoving = false;
		// The target moves 1000 units up and right, and speed grows 100-fold for 0.7 s before the
		// drone is destroyed. At moveSpeed 2 that is about 140 units.
		destinationPoint += new Vector3(1000, 1000, 0);
		moveSpeed *= 100f;
		
		StartCoroutine(Timer.Instance.WaitSeconds(0.7f, ()=>{ DestroyObject();}));
	}
}
