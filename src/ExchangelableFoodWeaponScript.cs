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
		// Takes the first tk2dSprite on this object or its children; this can be null.
		mySprite = gameObject.GetComponentInChildren<tk2dSprite>();
	}
}
