/*
 * A drone weapon that flies to a random point, bobs up and down, and keeps its laser emitter
 * turned toward the boss's head. After initialCooldown it fires one laser every
 * shootCooldown[weaponLevel] seconds. A boss death, received through the static WeaponManager
 * delegate, sends it flying off and destroys it 0.7 s later. The per-level arrays are indexed by
 * weaponLevel, so each needs an entry for every level.
 */
using UnityEngine;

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
	
	private WeaponManager.BossDeathCallback bossDeathHandler;
// Use this for initialization
	protected override void Start() {
		isMoving = true;

		// The handler is kept so that OnDestroy can remove it from the static delegate.
		bossDeathHandler = (iIsDramaticKill, iWeaponID, iBodyPart, iHadCrown) => FlyAway();
		WeaponManager.BossDeathDelegate += bossDeathHandler;
		// Flips hoveringUp every hoveringMovementFrequency seconds, so the bob in FixedUpdate
		// changes direction at that period.
		InvokeRepeating("ChangeHoveringDirection", hoveringMovementFrequency, hoveringMovementFrequency);

		StartCoroutine(Timing.instance.WaitSeconds(initialCooldown, Cooldown));

	}
	
	protected override void Update()
	{
		base.Update();
		// Steps moveSpeed units per second toward destinationPoint; the same line carries the
		// drone away after FlyAway moves the point.
		gameObject.transform.position += moveSpeed * (destinationPoint - transform.position).normalized * Time.deltaTime;
	}
	
	protected override void OnDestroy()
	{
		base.OnDestroy();
		WeaponManager.BossDeathDelegate -= bossDeathHandler;
	}
	
	/// <summary>
	/// Bobs up or down, and turns the laser emitter toward the boss's head at the level's speed.
	/// </summary>
	protected override void FixedUpdate()
	{
		transform.position += (hoveringUp ? Vector3.up : Vector3.down) * hoveringVelocity * Time.fixedDeltaTime;
		boss = BossScript.GetBossObject();
		if ( boss == null || laserEmitter == null )
			return;
		Vector3 toBoss = boss.bossHighestCollider.transform.position - laserEmitter.position;
		// The angle of the boss vector in degrees, e.g. toBoss (1, 1) gives 45, so the emitter's x
		// axis turns toward the head.
		Quaternion aim = Quaternion.Euler(0, 0, Mathf.Atan2(toBoss.y, toBoss.x) * Mathf.Rad2Deg);
		laserEmitter.rotation = Quaternion.Slerp(laserEmitter.rotation, aim, rotateSpeed[weaponLevel] * Time.fixedDeltaTime);
	}

	public override void InitWeaponScript(Vector3 iWeaponPosition, int iWeaponLevel)
	{
		base.InitWeaponScript(iWeaponPosition, iWeaponLevel);
		// Each range array holds its minimum at index 0 and its maximum at index 1; z keeps the
		// spawn depth.
		destinationPoint = new Vector3(Random.Range(randomPositionRangeX[0], randomPositionRangeX[1]), Random.Range(randomPositionRangeY[0], randomPositionRangeY[1]), iWeaponPosition.z);
		// Drones that start on the right half (x >= 0) mirror their first child's sprite
		// horizontally by negating its x scale.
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
		// Each wait clears inCooldown, shoots and calls Cooldown again, so a shot repeats every
		// shootCooldown[weaponLevel] seconds for the drone's life.
		StartCoroutine(Timing.instance.WaitSeconds(shootCooldown[weaponLevel], ()=>{ inCooldown = false; Shoot(); Cooldown();}));
	}
	
	/// <summary>
	/// A laser from the emitter at the boss's head, at the level's laser speed.
	/// </summary>
	void Shoot()
	{
		boss = BossScript.GetBossObject();
		if ( boss == null || boss.isDead || !isMoving )
			return;
		GameObject laserGO = (GameObject)Instantiate(laser, laserEmitter.position, laserEmitter.rotation);
		// The laser goes into the misc ring in WeaponManagerHandler, so it is destroyed if it is
		// still alive when that ring wraps round to its slot.
		WeaponManagerHandler.RegisterMiscGO(laserGO);
		WeaponScript laserScript = laserGO.GetComponent<WeaponScript>();
		laserScript.weaponID = weaponID;
		laserScript.weaponLevel = weaponLevel;
		// The velocity aims straight from the emitter at the head, not along the emitter's current
		// rotation.
		laserScript.SetVelocity((boss.bossHighestCollider.transform.position - laserEmitter.position).normalized * laserSpeed[weaponLevel]);
	}
	
	void FlyAway()
	{
		isMoving = false;
		// isMoving false stops further shots. With moveSpeed 2, the drone now flies at 200 units
		// per second toward a point 1000 units up and right.
		destinationPoint += new Vector3(1000, 1000, 0);
		moveSpeed *= 100f;
		
		StartCoroutine(Timing.instance.WaitSeconds(0.7f, ()=>{ DestroyWeapon();}));
	}
}
