using UnityEngine;

/// <summary>
/// The normal head and the custom head are separate objects, and SwitchSkin chooses between them.
/// </summary>
public class FlyingBirdCustomizationIconScript : WeaponCustomizationIconScript
{
	// Bird Script
	protected tk2dSprite birdHeadSprite; // The Normal Bird Head Sprite
	protected tk2dSprite customBirdHeadSprite; // Custom Skin Bird Head Sprite
	public GameObject birdBody;
	public GameObject birdNeck;
	public GameObject birdHead;
	public GameObject customBirdHead;
	public string moveSprite;
	public string holdSprite;
	public float headRadius;
	public float bodyLength;
	public float neckLength;
	public float moveTime;
	public float stayTime;
	/// <summary>
	/// Protected, unlike in the crab script, so subclasses can read the stored skin.
	/// </summary>
	protected SkinID currentSkin;

	protected override void Start()
	{
		
	}
	
	public override void SwitchSkin(SkinID iSkinID)
	{
		
	}
	
	protected virtual void Update()
	{
		
	}
	
	/// <summary>
	/// Takes the start and end positions, so the same method can stretch the bird either way.
	/// </summary>
	protected virtual void StretchBird(Vector3 iBeganPos,Vector3 iEndedPos)
	{
		
	}
}
