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
	
	protected void OnCollisionStay(Collision iCollision)
	{
		// Once fading out, any lingering contact hides the visuals while the body keeps colliding.
		if(fadingOut)
		{
			GameObject visualFood = gameObject.transform.FindChild("Visuals").gameObject;
			if(visualFood.activeInHierarchy)
				visualFood.SetActive(false);
		}
	}
	
	protected override void OnCollisionEnter(Collision collision)
	{		
		// Buzzsaw hits only raise impactCount and skip the base handling, so the egg stays
		// draggable.
		if(collision.collider.transform.parent && collision.collider.transform.parent.name == "Buzzsaw")
		{
			++impactCount;
			return;
		}
		
		// After any other hit, the egg can no longer be rotated or dragged.
		isRotatable = false;
		isDraggable = false;
		
		base.OnCollisionEnter(collision);
	}
	
	protected void DetonationExplosion()
	{
		
	}
}
