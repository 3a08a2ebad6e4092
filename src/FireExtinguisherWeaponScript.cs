using UnityEngine;

public class FireExtinguisherWeaponScript : SlashWeaponScript
{
	public float[] timePerSpray;
	protected float sprayTimer;
	protected bool isSpraying;
	public float minDistanceAwayToRotate;
	public bool flipWeaponAction;
	protected bool onRight;
	protected float flipCoolDownTimer;
	public float flipCoolDownTime;
	protected bool Switch;
	public float[] chanceOfCry;
	public GameObject[] prefabRemainsOnHead;
	public GameObject[] prefabRemainsOnBody;
	public GameObject Handle;
	protected float remainScale;
	protected float randomPos;
	private bool hasStarted;

	/// <summary>
	/// Update and OnTriggerEnter override without calling base, so they replace the base slash
	/// behaviour.
	/// </summary>
	protected override void Update()
	{
		flipCoolDownTimer -= Time.deltaTime;
		if ( !isSpraying )
			return;
		sprayTimer += Time.deltaTime;
		if ( sprayTimer >= timePerSpray[weaponLevel] )
			isSpraying = false;
	}
	
	/// <summary>
	/// A touch sprays for the level's time toward it: the spray (the trigger child) goes to the
	/// touch, the handle turns to it unless the touch is too near, and the extinguisher turns to the
	/// touch's side when its flip cool-down allows. A touch while it sprays only aims it.
	/// </summary>
	public override void DoSlash(GameObject iTouchedGO, Vector3 iBeganPos, Vector3 iEndedPos)
	{
		Vector3 aim = iEndedPos - transform.position;
		if ( flipWeaponAction && (aim.x > 0) != onRight && flipCoolDownTimer <= 0 )
		{
			onRight = aim.x > 0;
			flipCoolDownTimer = flipCoolDownTime;
			Vector3 scale = transform.localScale;
			transform.localScale = new Vector3(-scale.x, scale.y, scale.z);
		}
		if ( Handle != null && aim.magnitude > minDistanceAwayToRotate )
			Handle.transform.rotation = Quaternion.Euler(0, 0, Mathf.Atan2(aim.y, aim.x) * Mathf.Rad2Deg);
		GetComponentInChildren<Collider>().transform.position = iEndedPos;
		if ( !isSpraying )
		{
			sprayTimer = 0;
			hasCollided = false;
		}
		isSpraying = true;
		hasStarted = true;
	}
	
	/// <summary>
	/// Unity calls this every physics step while a collider stays inside the trigger.
	/// The first boss part in a spray is hit, may make the boss cry, and gets foam.
	/// </summary>
	protected void OnTriggerStay(Collider iCollider)
	{
		if ( !isSpraying || hasCollided || !BossScript.IsCollideWithBoss(iCollider) )
			return;
		hasCollided = true;
		WeaponInteraction(iCollider, true);
		if ( Random.value < chanceOfCry[weaponLevel] )
			BossScript.GetBossObject().PlayExpression(BossExpression.Sad);
		bool isHead = iCollider.GetComponent<BodyPart>().bodyPartType == BodyPartType.HEAD;
		ShowFruitRemains(isHead ? prefabRemainsOnHead : prefabRemainsOnBody, iCollider.transform.position, iCollider.gameObject, remainScale, randomPos);
	}
	
	protected override void OnTriggerEnter(Collider icollider)
	{
	}
	
	protected virtual void ShowFruitRemains(GameObject[] iRemains, Vector3 iPos, GameObject iObjectToAttach, float randomScale, float randomPos)
	{
		PlaceRemains(iRemains, iPos, iObjectToAttach, randomScale, randomPos);
	}
}
