/*
 * A food that picks one of its sprite variants at random at start, and uses that choice for every
 * per-variant table. The choice sets the sprite shown, the capsule collider's shape, the colour of
 * its remains and its destruction particles.
 */
using UnityEngine;

public class ExchangelableFoodWeaponScript : FoodWeaponScript
{
	public string[] spriteNames;
	public int basicSpriteNum;
	protected tk2dSprite mySprite;
	
	protected int chosenSpriteNum;	
	
	public float[] spriteColliderRadius;
	
	public float[] spriteColliderHeight;
	
	public int[] spriteColliderDirection;
	
	public string[] remainsColour;
	
	public GameObject[] DestroyPSArray;

	protected override void Start()
	{
		base.Start();
		mySprite = gameObject.GetComponentInChildren<tk2dSprite>();
		// chosenSpriteNum indexes every parallel array here. The radius, height, direction and
		// remainsColour arrays therefore need at least as many entries as spriteNames. The int
		// overload excludes the upper bound, so 3 names give 0, 1 or 2.
		chosenSpriteNum = Random.Range(0, spriteNames.Length);
		if ( mySprite != null )
			mySprite.SetSprite(spriteNames[chosenSpriteNum]);
		CapsuleCollider capsule = GetComponent<CapsuleCollider>();
		capsule.radius = spriteColliderRadius[chosenSpriteNum];
		capsule.height = spriteColliderHeight[chosenSpriteNum];
		capsule.direction = spriteColliderDirection[chosenSpriteNum];
	}
	
	/// <summary>
	/// The remains take the colour of the food shown.
	/// </summary>
	protected override void ShowFruitRemains(GameObject[] iRemains, Vector3 iPos, GameObject iObjectToAttach, float randomScale, float randomPos)
	{
		base.ShowFruitRemains(iRemains, iPos, iObjectToAttach, randomScale, randomPos);
		// lastRemains is set by the base call just above, so this recolours the remains that call
		// placed.
		if ( lastRemains != null && lastRemains.GetComponent<FoodRemainsScript>() != null )
			lastRemains.GetComponent<FoodRemainsScript>().changeSprite(remainsColour[chosenSpriteNum]);
	}
	
	/// <summary>
	/// The food shown bursts into its own particles when it goes.
	/// </summary>
	public override void DestroyWeapon()
	{
		// The length check lets DestroyPSArray be shorter than the variant list; a missing or null
		// entry just skips the particles.
		if ( DestroyPSArray.Length > chosenSpriteNum && DestroyPSArray[chosenSpriteNum] != null )
			WeaponManagerHandler.RegisterMiscGO((GameObject)Instantiate(DestroyPSArray[chosenSpriteNum], transform.position, Quaternion.identity));
		base.DestroyWeapon();
	}
}
