/*
 * Animates two crab sprites on a weapon icon by stepping their frame numbers on a repeating timer.
 * It shows either the plain pair or the skinned pair, depending on the weapon's skin. Both pairs
 * get the same frame names, so switching skins keeps the animation in step.
 */
using UnityEngine;

public class CrabCustomizationIconScript : WeaponCustomizationIconScript 
{
	// Crab Script
	public GameObject crab1; // Normal Crab
	public GameObject crab2; // Normal Crab
	public GameObject crab1Custom; // Custom Skin Crab
	public GameObject crab2Custom; // Custom Skin Crab
	private SkinID currentSkin;

    private tk2dSprite crab1Sprite;
    private tk2dSprite crab2Sprite;
    private tk2dSprite crab1CustomSprite;
    private tk2dSprite crab2CustomSprite;

	public string crab1SpriteName;
	public string crab2SpriteName;
	public float animationRate;
	public int maxFrame;
	public int minFrame;
	
	// Crab frame Numberes.
	protected int crab1Frame;
	protected int crab2Frame;
	
	protected override void Start()
	{
		crab1Sprite = crab1.GetComponent<tk2dSprite>();
		crab2Sprite = crab2.GetComponent<tk2dSprite>();
		crab1CustomSprite = crab1Custom.GetComponent<tk2dSprite>();
		crab2CustomSprite = crab2Custom.GetComponent<tk2dSprite>();
		// The two crabs start at opposite ends of the range so they move out of phase. On the
		// first tick crab2 wraps from maxFrame to minFrame.
		crab1Frame = minFrame;
		crab2Frame = maxFrame;
		// base.Start gathers the skin sprites and then calls the SwitchSkin override below, which
		// picks the active crab pair.
		base.Start();
		// The first tick comes after animationRate seconds, and the next ones follow every
		// animationRate seconds.
		InvokeRepeating("AnimateCrabs", animationRate, animationRate);
	}

	/// <summary>
	/// Each crab steps to its next frame, from minFrame to maxFrame and round again.
	/// </summary>
	private void AnimateCrabs()
	{
		// With minFrame 1 and maxFrame 4 the frames run 1, 2, 3, 4, 1, and so on. Each sprite name
		// is the crab's sprite name followed by that number.
		crab1Frame = crab1Frame >= maxFrame ? minFrame : crab1Frame + 1;
		crab2Frame = crab2Frame >= maxFrame ? minFrame : crab2Frame + 1;
		crab1Sprite.SetSprite(crab1SpriteName + crab1Frame);
		crab1CustomSprite.SetSprite(crab1SpriteName + crab1Frame);
		crab2Sprite.SetSprite(crab2SpriteName + crab2Frame);
		crab2CustomSprite.SetSprite(crab2SpriteName + crab2Frame);
	}
	
	public override void SwitchSkin(SkinID iSkinID)
	{
		currentSkin = iSkinID;
		// For SkinID.None the plain pair shows and the base call is skipped, so the skin sprites
		// are not updated.
		bool isCustom = currentSkin != SkinID.None;
		crab1.SetActive(!isCustom);
		crab2.SetActive(!isCustom);
		crab1Custom.SetActive(isCustom);
		crab2Custom.SetActive(isCustom);
		if (isCustom)
			base.SwitchSkin(currentSkin);
	}
}
