using UnityEngine;
//-----------------------------------------------------
// Class: BodyPartHead
//	Description: This class represents the head of the boss
//			This Class has extra options for changing hats and hair on the boss
//			as well as beards and glasses. 
//-----------------------------------------------------
public class BodyPartHead : BodyPart 
{
	public GameObject hairGO;
	public GameObject faceAccessoryGO;
	
	public BossBodyPartHeadLWF bossBodyPartHeadLWF = null;
	
	/// <summary>
	/// Uses bossBodyPartHeadLWF rather than the base bossBodyPartLWF. Nothing happens when it is
	/// null.
	/// </summary>
	public override void SetWoundSequence( int iSequence )
	{
        if (bossBodyPartHeadLWF != null)
            bossBodyPartHeadLWF.UpdateWoundSequence(iSequence);
	}
	
	// Sets the beard customization sprite
	public void SetBeardCustomization( BeardID beardID )
	{
		if ( bossBodyPartHeadLWF != null )
			bossBodyPartHeadLWF.SetBeardCustomization(beardID);
	}
	
	// Sets the eye customization sprite
	public void SetEyeCustomization( EyeID eyeID )
	{
		if ( bossBodyPartHeadLWF != null )
			bossBodyPartHeadLWF.SetEyeCustomization(eyeID);
	}
	
	// Sets the eyebrow customization sprite
	public void SetEyeBrowCustomization( EyeID eyeBrowID )
	{
		if ( bossBodyPartHeadLWF != null )
			bossBodyPartHeadLWF.SetEyeBrowCustomization(eyeBrowID);
	}
	
	// Sets the hair customization sprite
	public void SetHairCustomization( HairID hairID )
	{
		if ( bossBodyPartHeadLWF != null )
			bossBodyPartHeadLWF.SetHairCustomization( hairID );
	}
	
	// Sets the mouth customization sprite
	public void SetMouthCustomization( MouthID mouthID )
	{
		if ( bossBodyPartHeadLWF != null )
			bossBodyPartHeadLWF.SetMouthCustomization( mouthID );
	}
	
	// Sets the nose customization sprite
	public void SetNoseCustomization( NoseID noseID )
	{
		if ( bossBodyPartHeadLWF != null )
			bossBodyPartHeadLWF.SetNoseCustomization(noseID);
	}
	
	// Sets the hat customization sprite
	public void SetHatCustomization( HatID hatID )
	{
		if ( bossBodyPartHeadLWF != null )
			bossBodyPartHeadLWF.SetHatCustomization( hatID );
	}
	
	// Sets the glasses customization sprite
	public void SetGlassesCustomization( GlassesID glassesID )
	{
		if ( bossBodyPartHeadLWF != null )
			bossBodyPartHeadLWF.SetGlassesCustomization( glassesID );
	}
	
	/// <summary>
	/// Sets only the accessory sprite's name. Objects without one are left alone, but iAccessoryGO
	/// itself must not be null.
	/// </summary>
	protected virtual void SetAccessorySequence( GameObject iAccessoryGO, string iSpriteName, int iSequence )
	{
		tk2dSprite accessorySprite = iAccessoryGO.GetComponent<tk2dSprite>();
		
		if ( accessorySprite != null )
			accessorySprite.SetSprite(iSpriteName);
		
	}
}
