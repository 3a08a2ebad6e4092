using UnityEngine;

/// <summary>
/// Replaces both Start and SwitchSkin from the base icon script.
/// </summary>
public class CrabCustomizationIconScript : WeaponCustomizationIconScript 
{
	// Crab Script
	public GameObject crab1; // Normal Crab
	public GameObject crab2; // Normal Crab
	public GameObject crab1Custom; // Custom Skin Crab
	public GameObject crab2Custom; // Custom Skin Crab
	/// <summary>
	/// Private, so a subclass cannot read the stored skin.
	/// </summary>
	private SkinID currentSkin;

    private tk2dSprite crab1Sprite;
    private tk2dSprite crab2Sprite;
    private tk2dSprite crab1CustomSprite;
    private tk2dSprite crab2CustomSprite;

	public string crab1SpriteName;
	public string crab2SpriteName;
	public float animationRate;
	/// <summary>
	/// minFrame and maxFrame are the bounds of the range used for the crab frame numbers.
	/// </summary>
	public int maxFrame;
	public int minFrame;
	
	// Crab frame Numberes.
	protected int crab1Frame;
	/// <summary>
	/// One frame number per crab, so the two crabs can be on different frames.
	/// </summary>
	protected int crab2Frame;
	
	protected override void Start()
	{
		
	}
	
	/// <summary>
	/// Overrides the base switch; only the normal crabs and the custom crabs are set up for skins.
	/// </summary>
	public override void SwitchSkin(SkinID iSkinID)
	{
		
	}
}
