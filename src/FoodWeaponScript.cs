using UnityEngine;

public class FoodWeaponScript : WeaponScript
{
	/// <summary>
	/// A compile-time constant shared by all food weapons; derived classes cannot change it.
	/// </summary>
	protected const float DRAG_WAIT_TIME = 0.8f;
	
	public bool destoryOnHit;
	public float velocityToExplode;
	public GameObject[] prefabRemainsOnHead;
	public GameObject[] prefabRemainsOnBody;
	public GameObject[] prefabRemainsOnOther;
	public bool canAddRemainsToWall;
	public bool canExplodeMultipleTimes;
	public bool chewingEnabled;
	public float remainsRandomScale = 0.2f;
	public float remainsRandomPos = 0.1f;
	/// <summary>
	/// The remains this food left last.
	/// </summary>
	protected GameObject lastRemains;

	protected override void Start()
	{
		base.Start();
	}
	
	/// <summary>
	/// Hit hard enough (once, unless it may burst again), the food splats: on a boss part it hurts it
	/// and leaves its remains on the head or the body (a head that chews, chews), on a wall only when
	/// it may, elsewhere its other remains; it may be destroyed by the hit. The boss's own body
	/// collider is passed through to its parts.
	/// </summary>
	protected override void OnCollisionEnter(Collision collision)
	{
		GameObject hitGO = collision.collider.gameObject;
		BodyPart bodyPart = hitGO.GetComponent<BodyPart>();
		if ( (hasCollided && !canExplodeMultipleTimes) || collision.relativeVelocity.magnitude < velocityToExplode || (bodyPart == null && IsChildOfBoss(hitGO)) )
			return;
		hasCollided = true;
		Vector3 point = collision.contacts[0].point;
		if ( bodyPart != null && BossScript.IsCollideWithBoss(collision.collider) )
		{
			WeaponInteraction(collision.collider, true);
			bool isHead = bodyPart.bodyPartType == BodyPartType.HEAD;
			ShowFruitRemains(isHead ? prefabRemainsOnHead : prefabRemainsOnBody, point, hitGO, remainsRandomScale, remainsRandomPos);
			if ( isHead && chewingEnabled )
				BossScript.GetBossObject().PlayExpression(BossExpression.Chew);
		}
		else if ( !hitGO.CompareTag(GHConst.TAG_WALL) || canAddRemainsToWall )
			ShowFruitRemains(prefabRemainsOnOther, point, hitGO, remainsRandomScale, remainsRandomPos);
		if ( destoryOnHit )
		{
			fadingOut = true;
			DestroyWeapon();
		}
	}
	
	/// <summary>
	/// Virtual, so a derived food can place its remains differently.
	/// </summary>
	protected virtual void ShowFruitRemains(GameObject[] iRemains, Vector3 iPos, GameObject iObjectToAttach, float randomScale, float randomPos)
	{
		lastRemains = PlaceRemains(iRemains, iPos, iObjectToAttach, randomScale, randomPos);
	}
}
