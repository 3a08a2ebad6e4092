/*
 * A leg body-part LWF that adds a shoes sprite. The shoes are tinted together with the clothes and
 * load a damage-level clip and a shoe clip.
 */
using UnityEngine;

public class BossBodyPartLegLWF : BossBodyPartLWF 
{
	public LWFSprite shoesLWFSprite;
	
	protected override void Start()
	{
		base.Start();
	}
	
	public override void SetClothesColour(Color color)
	{
		base.SetClothesColour(color);
		shoesLWFSprite.renderer.material.color = color;
	}
	
	public void LoadShoes(ShoeID shoesID, BodyPartType bodyPart, int level)
	{
		string bodypart = "";
		// Any part other than LEFT_LEG uses the right-leg clips, so level 2 on a right leg plays
		// "rightLeg_2".
		if(bodyPart == BodyPartType.LEFT_LEG)
		{
			bodypart = "leftLeg";
		}
		else
		{
			bodypart = "rightLeg";
		}
		
		LWFMovieClip movieClip = shoesLWFSprite.movie.Get(bodypart + "_" + level);
		movieClip.PlayLoop();
		
		shoesLWFSprite.movie.Get(shoesID.ToString()).PlayLoop();
	}
}
