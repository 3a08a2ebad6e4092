using UnityEngine;

public class ForeignFoodWeaponScript : ExchangelableFoodWeaponScript
{
	public int poopNum;
	public int diarrheaForce;
	public GameObject pooPS;
	public GameObject pooRainbowPS;
	public GameObject smellyPrefab;
	public AudioClip[] pooSound;
	public float pooTime;
	protected GameObject smellyInstance;
	protected GameObject pooInstance;
	protected bool pooping;
	protected bool destroyable;
	protected BossScript boss;
	protected bool isCombinationCorrect;
	
	/// <summary>
	/// Static, so the count is shared by every instance rather than kept per food.
	/// </summary>
	protected static int eatNum = 0;

	protected override void Start()
	{
		base.Start();
		boss = BossScript.GetBossObject();
		pooping = false;
		destroyable = false;
		isCombinationCorrect = chosenSpriteNum == basicSpriteNum;
	}
	
	/// <summary>
	/// The poo follows the boss for pooTime; an eaten food is gone once it is over.
	/// </summary>
	protected override void Update()
	{
		base.Update();
		if ( pooping )
		{
			if ( boss != null )
				pooInstance.transform.position = boss.transform.position;
			pooTime -= Time.deltaTime;
			if ( pooTime > 0 )
				return;
			Destroy(pooInstance);
			Destroy(smellyInstance);
			pooping = false;
		}
		if ( destroyable )
			DestroyWeapon();
	}
	
	/// <summary>
	/// Every poopNum foods eaten, by any food of the kind, give the boss diarrhea.
	/// </summary>
	protected virtual void incrementEatNum(int foodEaten)
	{
		eatNum += foodEaten;
		if ( eatNum >= poopNum )
		{
			addDiarrhea();
			eatNum = 0;
		}
	}
	
	/// <summary>
	/// The boss poos (a rainbow when the food shown is the basic one) and smells, with a poo sound,
	/// and is thrown up by it.
	/// </summary>
	protected virtual void addDiarrhea()
	{
		pooping = true;
		pooInstance = (GameObject)Instantiate(isCombinationCorrect ? pooRainbowPS : pooPS, boss.transform.position, Quaternion.identity);
		smellyInstance = (GameObject)Instantiate(smellyPrefab, boss.transform.position, Quaternion.identity);
		SoundManager.PlaySound(pooSound[Random.Range(0, pooSound.Length)], gameObject, false);
		BossScript.AddForceToBoss(Vector3.up, diarrheaForce);
	}
	
	/// <summary>
	/// A boss part eats the food: it is hurt, chews and the food is gone; other hits are a food's.
	/// </summary>
	protected override void OnCollisionEnter(Collision iCollision)
	{
		if ( !BossScript.IsCollideWithBoss(iCollision.collider) )
		{
			base.OnCollisionEnter(iCollision);
			return;
		}
		if ( destroyable )
			return;
		WeaponInteraction(iCollision.collider, true);
		boss.PlayExpression(BossExpression.Chew);
		hideFood();
		incrementEatNum(1);
	}
	
	protected virtual void hideFood()
	{
		foreach ( Renderer foodRenderer in GetComponentsInChildren<Renderer>() )
			foodRenderer.enabled = false;
		GetComponent<Collider>().enabled = false;
		SetVelocity(Vector3.zero);
		thePhysics.isKinematic = true;
		destroyable = true;
	}
	
	protected override void OnDestroy()
	{
		Destroy(pooInstance);
		Destroy(smellyInstance);
		base.OnDestroy();
	}
}
