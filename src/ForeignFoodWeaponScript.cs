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
	protected GameObject instatiatedSmellyPrefab;
	protected GameObject instatiatedPooPrefab;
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
	}
	
	protected override void Update()
	{
	}
	
	protected virtual void incrementEatNum(int foodEaten)
	{
	}
	
	protected virtual void addDiarrhea()
	{
	}
	
	protected override void OnCollisionEnter(Collision iCollision)
	{
	}
	
	protected virtual void hideFood()
	{
	}
	
	protected override void OnDestroy()
	{
	}
}
