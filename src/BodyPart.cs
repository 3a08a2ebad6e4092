using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/**
*	BodyPart:	represets a single body part in a boss
**/
//-----------------------------------------------------
// Class: BodyPart
//	Description: This is the base class for all body parts. Holds the
//		wounds applied to this body part and keeps track of their timers.
//		Also allows for the changing of clothes and wound types for
//		a body part.
//-----------------------------------------------------
public class BodyPart : MonoBehaviour 
{
	const float SLOW_UPDATE_FREQUENCY = 5.0f;

	public BossBodyPartLWF bossBodyPartLWF = null;
	public BossScript bossScript = null;

    private float SLOW_DELTA;
	public string bodyPartWoundImagePrefix;
	private bool isOutSide = false;
	public bool isDoingSpecialOffScreenEffect = false;

    #region Inspector Settings
	public BodyPartType bodyPartType = BodyPartType.UNKNOWN;
    #endregion
	protected bool isBeingDragged = false;
	
	private Transform theTransform;
	
	private GameObject[] currentWounds;
	private bool isDisablingColliderShortly = false;

	void Start()
	{
		Initialize();

        // At 5 Hz SLOW_DELTA is 0.2 s. Wound timers advance by this much on each tick.
        SLOW_DELTA = 1 / SLOW_UPDATE_FREQUENCY; 
        StartCoroutine(SlowUpdate());  
	}

	
	/// <summary>
	/// Leaving the Boundary trigger while draggable hides the LWF sprite and disables the box
	/// collider. isOutSide is set even when bossBodyPartLWF is null.
	/// </summary>
	protected virtual void OnTriggerExit(Collider iCollider)
	{
		if ( IsDraggable() && isDoingSpecialOffScreenEffect == false)
		{
			if(iCollider.tag == "Boundary")
			{
				isOutSide = true;
				if ( bossBodyPartLWF != null )
				{
					bossBodyPartLWF.bodyPartLWFSprite.visible = false;
					if ( this.GetComponent<BoxCollider>() != null )
						this.GetComponent<BoxCollider>().enabled = false;
				}
			}
		}
	}

	
	protected virtual void OnCollisionEnter(Collision iCollision)
	{
	}

	
	private void Initialize()
	{
		if (bossBodyPartLWF != null)
		{
			// With an LWF set up, the clothes sprite's transform is used. Otherwise this object's
			// own transform is used.
			theTransform = bossBodyPartLWF.clothesLWFSprite.transform;
		}
		else
			theTransform = gameObject.transform;
		
		
	}
	/**
	* DisableColliderShortly	:	disables the collider for a short while;
	* 							this is because of a bug where getting damage in body part
	* 							messes up the drag function when dragging is enabled right after
	**/
    
	public void DisableColliderShortly()
	{
		// Calls made while one is already running do nothing, because IE_DisableColliderShortly
		// guards with a flag.
		StartCoroutine(IE_DisableColliderShortly());
	}
	
	/// <summary>
	/// True while the player drags this part, so it may leave the screen.
	/// </summary>
	protected virtual bool IsDraggable()
	{
		return isBeingDragged;
	}

	/// <summary>
	/// Stores the drag state for subclasses to read.
	/// </summary>
	protected void BeingDraggedHandler( bool iIsBeingDragged )
	{
		isBeingDragged = iIsBeingDragged;
	}
	
	/**
	* SetBodyPartColour	:	sets the colour tint of the body parts
	* @param	{Color}		the colour to apply
	**/
	
	public void SetBodyPartColour(Color color)
	{
		if ( bossBodyPartLWF != null )
			bossBodyPartLWF.SetBodyPartColour(color);
	}	
	
	/**
	* SetWoundsColour	:	sets the colour tint of the wounds
	* @param	{Color}		the colour to apply
	**/
	public void SetWoundsColour(Color color)
	{
		if ( bossBodyPartLWF != null )
			bossBodyPartLWF.SetWoundsColour(color);
	}
	
	/**
	* SetClothesColour	:	sets the colour tint of the clothes
	* @param	{Color}		the colour to apply
	**/
	public void SetClothesColour(Color color)
	{
		if ( bossBodyPartLWF != null )
			bossBodyPartLWF.SetClothesColour(color);
	}
	
	/**
	* SetClothes		:	sets the clothes for the body part
	*
	**/
	public void SetClothes( ClothingID clothingID)
	{
		if ( bossBodyPartLWF != null )
			bossBodyPartLWF.SetClothing(clothingID, this.bodyPartType);
	}
	
	public void SetShoes( ShoeID shoeID)
	{
		// Only leg LWFs take shoes. The current damage level of this part picks the shoe clip, so
		// bossScript must be set.
		if ( bossBodyPartLWF != null && bossBodyPartLWF is BossBodyPartLegLWF )
			(bossBodyPartLWF as BossBodyPartLegLWF).LoadShoes(shoeID, this.bodyPartType, bossScript.BodyDamageLevel(this.bodyPartType));
	}
	
	/**
	* SetBase			:	sets the base character for the body part
	*
	**/
	
	public void SetBase(BossBaseID baseID)
	{
		if ( bossBodyPartLWF != null )
			bossBodyPartLWF.SetBase(baseID, this.bodyPartType);
	}
	
	/**
	* SetWoundSequence	:	sets the wound type and sequence for this body part
	*
	**/

	public virtual void SetWoundSequence(int iSequence)
	{
        if (bossBodyPartLWF != null)
            bossBodyPartLWF.UpdateWoundSequence(iSequence);
	}
	
	public void RemoveAllWounds()
	{
        if (bossBodyPartLWF != null)
            bossBodyPartLWF.RemoveAllWounds();
	}
	
	public void ApplyWound(WoundID iWoundID, float iDur)
	{
		// Any duration above -1 first resets the destroy timer of a wound with this ID. Because
		// the reset comes before the new wound is applied, it only affects a wound that is already
		// showing.
		if(iDur > -1)
		{
			if(bossBodyPartLWF != null)
                bossBodyPartLWF.ResetWoundDestroyTimer(iWoundID);
		}
		
		if ( bossBodyPartLWF != null )
			bossBodyPartLWF.ApplyWound( iWoundID, iDur );
	}
	
	
	public void ApplyWound(WoundID iWoundID)
	{
		// Every part, the head too, applies the wound on its own LWF with a -1 duration.
		if ( bodyPartType == BodyPartType.HEAD )
		{
			if ( bossBodyPartLWF != null )
				bossBodyPartLWF.ApplyWound( iWoundID, -1 );
		}
		else
		{
            if (bossBodyPartLWF != null)
                bossBodyPartLWF.ApplyWound(iWoundID, -1);
		}
		
	}
    
    private void ResetWoundDestroyTimer(WoundID iWoundID)
    {
		if ( bossBodyPartLWF != null )
			bossBodyPartLWF.ResetWoundDestroyTimer( iWoundID );
    }
    // Slow update is ran at a much lower frequency ( SLOW_UPDATE_FREQUENCY = 5 Hz ), this method 
    // is ran 5 times per second
    IEnumerator SlowUpdate()
    {
        // Ticks both wound timers five times a second for as long as the object lives.
        while ( true )
        {
            if ( bossBodyPartLWF != null && bossBodyPartLWF.wound1Script != null )
                bossBodyPartLWF.wound1Script.UpdateTimer(SLOW_DELTA);

            if ( bossBodyPartLWF != null && bossBodyPartLWF.wound2Script != null )
                bossBodyPartLWF.wound2Script.UpdateTimer(SLOW_DELTA);
			
            yield return new WaitForSeconds(SLOW_DELTA);
        }
    }	
	// Coroutine for disabling collider shortly
    IEnumerator IE_DisableColliderShortly()
    {
        // The flag stops an overlapping call from turning the collider back on early.
        if (isDisablingColliderShortly == false)
        {
            isDisablingColliderShortly = true;

            // Disable the collider if it has one
			if (collider != null)
			{
				// The collider is off for 0.1 s and then on again. Without a collider the flag is
				// cleared at once.
				collider.enabled = false;
				
				// Wait for 0.1 seconds
				yield return new WaitForSeconds(0.1f);
				
				collider.enabled = true;
			}
            isDisablingColliderShortly = false;
        }
    }
}
