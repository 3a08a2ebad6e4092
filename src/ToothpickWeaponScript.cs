/*
 * A toothpick that flies and collides like an arrow. When it is set up, the red flag and umbrella
 * variants each pick one of five colour sprites at random; other toothpicks keep their sprite.
 */
using UnityEngine;

public class ToothpickWeaponScript : ArrowWeaponScript
{
	public string flagImage;
	public string[] fruitImage;
	public string[] umbrellaImage;
	public string flossImage;
	
	public float[] normalWeight;
	public float[] flagWeight;
	public float[] fruitWeight;
	public float[] umbrellaWeight;
	public float[] flossWeight;
	
	protected float UmbrellaSpinCD = 0;
	
	private int umbrellaIndex = 0;
	private bool spin = false;
	
	public override void InitWeaponScript (Vector3 iWeaponPosition, int iWeaponLevel)
	{
		base.InitWeaponScript (iWeaponPosition, iWeaponLevel);
		
		// Init needs a tk2dSprite on the weapon's own transform; the sprite names must exist in
		// its collection.
		tk2dSprite sprite = (tk2dSprite)theTransform.GetComponent(typeof(tk2dSprite));
		if(weaponID == WeaponID.ToothpickRed)
		{
		// for flag, choose a random color material to reflect
			switch(UnityEngine.Random.Range(1, 6))
			{
				case 1: sprite.spriteId = sprite.GetSpriteIdByName("03C_red"); break;
				case 2: sprite.spriteId = sprite.GetSpriteIdByName("03C_brown"); break;
				case 3: sprite.spriteId = sprite.GetSpriteIdByName("03C_orange"); break;
				case 4: sprite.spriteId = sprite.GetSpriteIdByName("03C_yellow"); break;
				case 5: sprite.spriteId = sprite.GetSpriteIdByName("03C_black"); break;
			}
		}
		else if(weaponID == WeaponID.ToothpickUmbrella)
		{
		// for umbrella, choose a random color material to reflect
			switch(UnityEngine.Random.Range(1, 6))
			{
				case 1: sprite.spriteId = sprite.GetSpriteIdByName("03C2_red"); break;
				case 2: sprite.spriteId = sprite.GetSpriteIdByName("03C2_brown"); break;
				case 3: sprite.spriteId = sprite.GetSpriteIdByName("03C2_orange"); break;
				case 4: sprite.spriteId = sprite.GetSpriteIdByName("03C2_yellow"); break;
				case 5: sprite.spriteId = sprite.GetSpriteIdByName("03C2_black"); break;
			}
		}
		
	}
	
	protected override void OnCollisionEnter (Collision iCollision)
	{
		base.OnCollisionEnter (iCollision);
	}
	
	/// <summary>
	/// Each channel is truncated to one of 256 integer steps and then scaled back to the 0 to 1
	/// range. Alpha takes opacity, which defaults to fully opaque. The first tk2dSprite found in
	/// obj or its children is coloured.
	/// </summary>
	private void setRandomColor(GameObject obj, float opacity = 1f)
	{
		tk2dSprite sprite = obj.GetComponentInChildren(typeof(tk2dSprite)) as tk2dSprite;
		
		int r = (int)(Random.value * 255);
		int g = (int)(Random.value * 255);
		int b = (int)(Random.value * 255);
		
		sprite.color = new Color(r/255.0f, g/255.0f, b/255.0f, opacity);
	}
	
	private void reduceVelocity()
	{
	}
}
