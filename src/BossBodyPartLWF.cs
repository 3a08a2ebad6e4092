/*
 * Controls the LWF sprites of one boss body part: its base look, clothing, two wound layers and
 * their tints. Wounds alternate between two WoundScript slots. The level set by
 * UpdateWoundSequence picks the "<part>_<level>" clip in both wound sprites and replays the
 * clothing. BodyPart forwards its calls here and ticks both wound timers.
 */
using UnityEngine;

public class BossBodyPartLWF : MonoBehaviour 
{
    public LWFSprite bodyPartLWFSprite;
    public LWFSprite wound1LWFSprite;
    public LWFSprite wound2LWFSprite;
    public LWFSprite clothesLWFSprite;
    public GameObject body;
	public WoundScript wound1Script;
	public WoundScript wound2Script;
					
	/// <summary>
	/// Picks the slot for the next ApplyWound and flips on each call, so successive wounds go to
	/// slot 1, 2, 1 and so on.
	/// </summary>
	protected bool useWound1 = true;
	
	protected ClothingID currentClothingID = ClothingID.none;
	protected BodyPartType bodyPartType = BodyPartType.UNKNOWN;
	
	protected virtual void Start()
	{}
	
    public void SetBase(BossBaseID baseID, BodyPartType bodyPart)
    {
        // The clip name is the part name, an underscore and the base ID in upper case, for example
        // "LEFT_LEG_" followed by the ID's name.
        LWFMovieClip movieClip = bodyPartLWFSprite.movie.Get(bodyPart.ToString() + "_" + baseID.ToString().ToUpper());
        movieClip.PlayLoop();
		
		// Changing the base resets the clothing to none and plays that clip.
		currentClothingID = ClothingID.none;
		clothesLWFSprite.movie.Get(currentClothingID.ToString()).PlayLoop();
    }
	
    public void SetClothing(ClothingID clothingID, BodyPartType bodyPart)
    {
		// Level 0 is the undamaged sequence.
		LoadClothing(clothingID, bodyPart, 0);
    }

    public void UpdateWoundSequence(int level)
    {
		if ( wound1Script != null )
		{
			wound1Script.RemoveWound ();
			// Wound levels sit one above the sequence number, so sequence 0 gives level 1,
			// matching the clips loaded below.
			wound1Script.woundLevel = level + 1;
		}
		if ( wound2Script != null )
		{
			wound2Script.RemoveWound ();
			wound2Script.woundLevel = level + 1;
		}
		
		// This uses the part type recorded by an earlier LoadClothing call; until one is made, it
		// is UNKNOWN.
		LoadClothing(currentClothingID, bodyPartType, level + 1);
    }

	protected void LoadClothing( ClothingID clothingID, BodyPartType bodyPart, int level)
	{
		this.bodyPartType = bodyPart;

		currentClothingID = clothingID;
	    LWFMovieClip movieClip1 = wound1LWFSprite.movie.Get(bodyPart.ToString() + "_" + level);
	    movieClip1.PlayLoop();

		LWFMovieClip movieClip2 = wound2LWFSprite.movie.Get(bodyPart.ToString() + "_" + level);
		movieClip2.PlayLoop();
		
		clothesLWFSprite.movie.Get(clothingID.ToString()).PlayLoop();
		// All five Pheripherals children, 0 through 4, are hidden on every load.
		for ( int i = 0; i < 5; i++ )
		{
			clothesLWFSprite.movie.GetChildMovieClip( "_root.Clothing" ,clothingID.ToString() ).GetChildMovieClip("Pheripherals" + i).Hide();
		}
		
		if ( level == 0 )
        {
            clothesLWFSprite.movie.GetChildMovieClip("_root.Clothing", clothingID.ToString()).GetChildMovieClip("Pheripherals" + level).Hide();
        }
	}
	
	public void SetBodyPartColour(Color color)
	{
		bodyPartLWFSprite.renderer.material.color = color;
	}	
    
	public void SetWoundsColour(Color color)
	{
		wound1LWFSprite.renderer.material.color = color;
		wound2LWFSprite.renderer.material.color = color;
	}
	
	public virtual void SetClothesColour(Color color)
	{
		clothesLWFSprite.renderer.material.color = color;
		// This also tints the Sprite inside Pheripherals0 of the current clothing, which has its
		// own material.
		clothesLWFSprite.movie.GetChildMovieClip("_root.Clothing", currentClothingID.ToString()).GetChildMovieClip("Pheripherals0").GetChildLwfSprite("Sprite").renderer.material.color = color;
	}
	
	public void RemoveAllWounds()
	{
		if ( wound1Script != null )
		{
			wound1Script.RemoveWound();
		}
		if ( wound2Script != null )
		{
			wound2Script.RemoveWound();
		}
        // The child is checked for existence before it is hidden here.
        if ( clothesLWFSprite.movie.GetChildMovieClip("_root.Clothing", currentClothingID.ToString()).ChildExists( "Pheripherals0" ))
        {
            clothesLWFSprite.movie.GetChildMovieClip("_root.Clothing", currentClothingID.ToString()).GetChildMovieClip("Pheripherals0").Hide();
        }
	}
	
	public void ApplyWound(WoundID iWoundID, float iDur)
	{
		// Both slots are required. If either is missing, no wound is applied and the slot toggle
		// is left unchanged.
		if ( wound1Script == null || wound2Script == null )
        {
			return;
        }
        
		if(useWound1 == true)
		{	
			useWound1 = false;
			
			wound1Script.SetWoundImage(iWoundID, wound1Script.woundLevel, iDur);
		}else
		{
			useWound1 = true;
			wound2Script.SetWoundImage(iWoundID, wound2Script.woundLevel, iDur);
		}
	}
	
	public void ResetWoundDestroyTimer( WoundID iWoundID )
	{
		// Both slots are checked, so if both show the same wound, both timers restart.
		if(wound1Script != null && wound1Script.woundID == iWoundID)
		{
			wound1Script.ResetWoundDestroyTimer();
		}

		if(wound2Script != null && wound2Script.woundID == iWoundID)
		{
			wound2Script.ResetWoundDestroyTimer();
		}

	}
}
