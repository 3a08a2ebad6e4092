/*
 * An egg that ignores buzzsaw hits except to count them. Any other hit stops rotation and dragging
 * and runs the food handling. A rotten egg then bursts on its first real collision: it may splash
 * remains on the camera, may make the boss puke, and hatches creatures pushed upward.
 */
using UnityEngine;

public class EggWeaponScript : FoodWeaponScript
{
	public GameObject[] creatures;
	public int hatchCount;
	public float forceUp;
	
	protected string[] partNames = { "RightFoot", "LeftFoot", "Body" };
	private int index = 0;
	private int count = 0;
	
	private bool rightFoot;
	private bool leftFoot;
	private bool body;
	
	public bool isRotten;
	
	public float chanceToBarf;
	public float chanceToExplodeRemainsOnScreen;

	protected override void Start ()
	{
		base.Start();
	}
	
	/// <summary>
	/// Once the egg is fading out, any continued contact hides its visuals.
	/// </summary>
	protected void OnCollisionStay(Collision iCollision)
	{
		if(fadingOut)
		{
			GameObject visualFood = gameObject.transform.FindChild("Visuals").gameObject;
			if(visualFood.activeInHierarchy)
				visualFood.SetActive(false);
		}
	}
	
	protected override void OnCollisionEnter(Collision collision)
	{		
		if(collision.collider.transform.parent && collision.collider.transform.parent.name == "Buzzsaw")
		{
			++impactCount;
			return;
		}
		
		isRotatable = false;
		isDraggable = false;
		
		// hasCollided is read before the base call. The burst therefore fires only on the hit that
		// first sets it, not on later bounces.
		bool hadCollided = hasCollided;
		base.OnCollisionEnter(collision);
		if ( isRotten && hasCollided && !hadCollided )
			DetonationExplosion();
	}
	
	/// <summary>
	/// A rotten egg bursts: its stink may splash the screen and make the boss puke, and its
	/// creatures hatch and jump up out of it.
	/// </summary>
	protected void DetonationExplosion()
	{
		if ( Random.value < chanceToExplodeRemainsOnScreen && prefabRemainsOnOther.Length > 0 )
			Camera.main.GetComponent<CameraScript>().AddRemainsToCamera(prefabRemainsOnOther[0], transform.position, Quaternion.identity, Vector3.one);
		boss = BossScript.GetBossObject();
		if ( boss != null && Random.value < chanceToBarf )
			boss.PlayExpression(BossExpression.Puke);
		// An empty creatures array stops the loop at once. index cycles through the prefabs in
		// turn, so a hatchCount of 5 over prefabs A and B gives A B A B A.
		for ( count = 0; count < hatchCount && creatures.Length > 0; count++ )
		{
			GameObject creature = (GameObject)Instantiate(creatures[index], transform.position, Quaternion.identity);
			index = (index + 1) % creatures.Length;
			WeaponManagerHandler.RegisterMiscGO(creature);
			if ( creature.rigidbody != null )
				creature.rigidbody.AddForce(Vector3.up * forceUp, ForceMode.Impulse);
		}
	}
}
