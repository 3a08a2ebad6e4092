/*
 * Drives a boss head's LWF sprites. It picks face-part clips for the beard, eyes, eyebrows, nose
 * and glasses, and destroys part sprites that are set to none. Expressions are looked up in a
 * static table of frame spans, built once from Awake, that gives each Start or Loop animation a
 * start frame and a frame count. PlayExpression plays the start clip once and registers a finish
 * listener that switches to the matching loop. Expressions with no clips fall back to the normal
 * face loop.
 */
using UnityEngine;
using System.Collections.Generic;
public class BossBodyPartHeadLWF : BossBodyPartLWF 
{
	public LWFSprite beardLWFSprite;
	public LWFSprite eyeBrowLWFSprite;
	public LWFSprite eyeLWFSprite;
	public LWFSprite hairLWFSprite;
	public LWFSprite hatLWFSprite;
	public LWFSprite mouthLWFSprite;
	public LWFSprite noseLWFSprite;
	public LWFSprite glassesLWFSprite;
	
	public BossExpression currentExpression = BossExpression.UNKNOWN;
	
	/// <summary>
	/// Each Start value is followed directly by its Loop, because PlayExpression adds 1 to a Start
	/// to get its loop. New pairs must keep that order, and their names must equal a BossExpression
	/// name plus "Start" to be found.
	/// </summary>
	private enum ExpressionAnimation
	{
		none = -1,
		
		NormalStart,
		NormalLoop,
		
		HappyStart,
		HappyLoop,
		
		AngryStart,
		AngryLoop,
		
		SadStart,
		SadLoop,
		
		SurprisedStart,
		SurprisedLoop,
		
		TauntStart,
		TauntLoop,
		
		DizzyStart,
		DizzyLoop,
		
		DeadStart,
		DeadLoop,
		
		PukeStart,
		PukeLoop,
		
		RageStart,
		RageLoop,
		
		LaughStart,
		LaughLoop,
		
		DazzledStart,
		DazzledLoop,
		
		HmmStart,
		HmmLoop,
		
		PossessedStart,
		PossessedLoop,
		
		DumbDumbStart,
		DumbDumbLoop,
		
		EheheStart,
		EheheLoop,
		
		OuchStart,
		OuchLoop,
		
		ChewStart,
		ChewLoop
	}
	
	/// <summary>
	/// Describes one expression clip as a span of frames in the head's LWF movie, from startFrame
	/// to startFrame + frameCount.
	/// </summary>
	struct LWFAnimationInfo
	{
		public ExpressionAnimation animation;
		public int startFrame;
		public int frameCount;
		
		public LWFAnimationInfo( ExpressionAnimation ani, int strt, int cnt )
		{
			animation = ani;
			startFrame = strt;
			frameCount = cnt;
		}
	}
	
	/// <summary>
	/// This is the loop to play after the current start clip finishes. PlayExpression sets it and
	/// PlayLoopExpressionAfterStart reads it.
	/// </summary>
	private ExpressionAnimation currentAnimation = ExpressionAnimation.none;
	/// <summary>
	/// Because this flag is static, the table is built once and shared by every head.
	/// </summary>
	protected static bool infoInitialized = false;
	
	private static Dictionary<ExpressionAnimation, LWFAnimationInfo> animations;
	
	private static string expressionFlagsFile = "lwf_file/NPC_kao_Flag";
	
	
	
	/// <summary>
	/// The table is built in Awake, so it exists before this object's Start runs.
	/// </summary>
	void Awake()
	{
		InitializeExpressionAnimationInfo ();
	}
	
	protected override void Start()
	{
		base.Start();
	}
	
	public void SetBeardCustomization( BeardID beardID )
	{
		// None destroys the beard sprite's whole game object. Any other ID plays the single
		// "beard" clip, so the ID value does not pick a look.
		if ( beardID == BeardID.none )
		{
			if ( beardLWFSprite != null )
				GameObject.Destroy(beardLWFSprite.gameObject);
			
		}
		else
		{
			LWFMovieClip beard_mc = bodyPartLWFSprite.movie.Get( "beard" );
			beard_mc.PlayLoop();
		}
	}
	
	public void SetEyeCustomization( EyeID eyeID )
	{
		// The clip name uses the enum's integer value, so an ID whose value is 3 gives "eye3".
		string materialName = "eye" + (int)eyeID;
		
		print ("Setting bossEyeID to : " + materialName);
		
		LWFMovieClip eye_mc = bodyPartLWFSprite.movie.Get( materialName );
		eye_mc.PlayLoop();
	}
	
	public void SetEyeBrowCustomization( EyeID eyeBrowID )
	{
		// Eyebrows also use EyeID values, so a value of 2 gives "eyebrow2".
		string materialName = "eyebrow" + (int)eyeBrowID;
		LWFMovieClip eyebrow_mc = bodyPartLWFSprite.movie.Get( materialName );
		eyebrow_mc.PlayLoop();
	}
	
	public void SetHairCustomization( HairID hairID	 )
	{
		
		// Only none is handled, by destroying the hair sprite's object; other IDs leave the head
		// unchanged.
		if ( hairID == HairID.none )
		{
			if ( hairLWFSprite != null )
				GameObject.Destroy(hairLWFSprite.gameObject);
		}
		
	}
	
	public void SetMouthCustomization( MouthID mouthID )
	{
	}
	
	public void SetNoseCustomization( NoseID noseID	 )
	{
		// Any ID other than none plays the one "nose" clip.
		if ( noseID == NoseID.none )
		{
			if ( noseLWFSprite != null )
				GameObject.Destroy(noseLWFSprite.gameObject);
		}
		else
		{
			LWFMovieClip nose_mc = bodyPartLWFSprite.movie.Get( "nose" );
			nose_mc.PlayLoop();
		}
	}
	
	public void SetHatCustomization( HatID hatID )
	{
		// Only none is handled, by destroying the hat sprite's object.
		if ( hatID == HatID.none )
		{
			if ( hatLWFSprite != null )
				GameObject.Destroy(hatLWFSprite.gameObject);
			
		}
	}
	
	public void SetGlassesCustomization( GlassesID glassesID )
	{
		if ( glassesID == GlassesID.none)
		{
			if ( glassesLWFSprite != null )
				GameObject.Destroy(glassesLWFSprite.gameObject);
			
		}
		else
		{
			// The glasses clip is named after the enum member's name.
			LWFMovieClip glasses_mc = bodyPartLWFSprite.movie.Get( glassesID.ToString() );
			glasses_mc.PlayLoop();
		}
	}
	
	/// <summary>
	/// Plays an expression's start clip once, then its loop; an expression without clips shows the
	/// normal face.
	/// </summary>
	public void PlayExpression( BossExpression iExpression )
	{
		currentExpression = iExpression;
		ExpressionAnimation startAnimation = ExpressionAnimation.none;
		// For example, a BossExpression named Angry builds "AngryStart", which is defined. The
		// start clip is then AngryStart and the loop is AngryLoop.
		if ( System.Enum.IsDefined(typeof(ExpressionAnimation), iExpression + "Start") )
		{
			startAnimation = (ExpressionAnimation)System.Enum.Parse(typeof(ExpressionAnimation), iExpression + "Start");
			// Adding 1 works only because each Loop directly follows its Start in
			// ExpressionAnimation.
			currentAnimation = startAnimation + 1;
		}
		else
			currentAnimation = ExpressionAnimation.none;
		
		// Removing first means a call made while a start clip is still playing does not leave two
		// listeners behind.
		bodyPartLWFSprite.RemoveFinishFrameNotifyListener( PlayLoopExpressionAfterStart );
		// No listener is added for the fallback, because PlayExpressionClipOnce(none) goes
		// straight to the looping normal face.
		if ( startAnimation != ExpressionAnimation.none )
			bodyPartLWFSprite.AddFinishFrameNotifyListener( PlayLoopExpressionAfterStart );
		PlayExpressionClipOnce( startAnimation );
	}
	
	public void PlayLoopExpressionAfterStart(int startFrame, int endFrame)
	{
		// The listener removes itself, so later finish notifications, such as those of the loop
		// clip, do not restart the loop.
		bodyPartLWFSprite.RemoveFinishFrameNotifyListener( PlayLoopExpressionAfterStart );
		PlayExpressionClipLooped( currentAnimation );			
	}
	
	
	private void PlayExpressionClipOnce( ExpressionAnimation anim )
	{
		if ( anim == ExpressionAnimation.none )
		{
			// A missing start clip shows the normal face as a loop instead.
			PlayExpressionClipLooped(ExpressionAnimation.NormalLoop);
			return;
		}
		
		// Every ExpressionAnimation except none has an entry, so this lookup finds one for any
		// value that reaches it.
		LWFAnimationInfo info = animations[anim];
		
		bodyPartLWFSprite.PlayClip(info.startFrame);
		
		// Speed is set back to 1 on every switch, so a speed changed elsewhere does not carry over
		// into the new clip.
		bodyPartLWFSprite.movie.speed = 1;
	}
	
	private void PlayExpressionClipLooped( ExpressionAnimation anim )
	{
		if ( anim == ExpressionAnimation.none )
		{
			PlayExpressionClipLooped(ExpressionAnimation.NormalLoop);
			return;
		}
		
		LWFAnimationInfo info = animations[anim];
		
		// This loops from the start frame to start plus count, so AngryLoop (163, 4) loops frames
		// 163 to 167.
		bodyPartLWFSprite.PlayLoopDirectFrame(info.startFrame, info.startFrame + info.frameCount);
		
		bodyPartLWFSprite.movie.speed = 1;
	}
	
	public static void InitializeExpressionAnimationInfo()
	{
		// Dictionary.Add throws on a duplicate key, so this guard stops a second build from
		// failing and keeps a single table for all heads.
		if ( infoInitialized == true )
		{
			return;
		}
		
		animations = new Dictionary<ExpressionAnimation, LWFAnimationInfo>();
		
		// The order of the Add calls does not matter, because lookups go by key.
		animations.Add(
			ExpressionAnimation.ChewStart,
			new LWFAnimationInfo(
				ExpressionAnimation.ChewStart,
				60,
				3
			)
		);
		
		animations.Add(
			ExpressionAnimation.ChewLoop,
			new LWFAnimationInfo(
				ExpressionAnimation.ChewLoop,
				63,
				20
			)
		);
		
		animations.Add(
			ExpressionAnimation.RageLoop,
			new LWFAnimationInfo(
				ExpressionAnimation.RageLoop,
				83,
				20
			)
		);
		
		animations.Add(
			ExpressionAnimation.RageStart,
			new LWFAnimationInfo(
				ExpressionAnimation.RageStart,
				103,
				3
			)
		);
		
		animations.Add(
			ExpressionAnimation.LaughLoop,
			new LWFAnimationInfo(
				ExpressionAnimation.LaughLoop,
				123,
				4
			)
		);
		
		animations.Add(
			ExpressionAnimation.LaughStart,
			new LWFAnimationInfo(
				ExpressionAnimation.LaughStart,
				143,
				3
			)
		);
		
		animations.Add(
			ExpressionAnimation.AngryLoop,
			new LWFAnimationInfo(
				ExpressionAnimation.AngryLoop,
				163,
				4 
			)
		);
		
		animations.Add(
			ExpressionAnimation.AngryStart,
			new LWFAnimationInfo(
				ExpressionAnimation.AngryStart,
				183,
				3 
			)
		);
		
		animations.Add(
			ExpressionAnimation.DeadLoop,
			new LWFAnimationInfo(
				ExpressionAnimation.DeadLoop,
				203,
				20
			)
		);
		
		animations.Add(
			ExpressionAnimation.DeadStart,
			new LWFAnimationInfo(
				ExpressionAnimation.DeadStart,
				223,
				31
			)
		);
		
		animations.Add(
			ExpressionAnimation.DizzyLoop,
			new LWFAnimationInfo(
				ExpressionAnimation.DizzyLoop,
				254,
				21
			)
		);
		
		animations.Add(
			ExpressionAnimation.DizzyStart,
			new LWFAnimationInfo(
				ExpressionAnimation.DizzyStart,
				275,
				3
			)
		);
		
		animations.Add(
			ExpressionAnimation.DazzledLoop,
			new LWFAnimationInfo(
				ExpressionAnimation.DazzledLoop,
				295,
				4
			)
		);
		
		animations.Add(
			ExpressionAnimation.DazzledStart,
			new LWFAnimationInfo(
				ExpressionAnimation.DazzledStart,
				315,
				3
			)
		);
		
		animations.Add(
			ExpressionAnimation.EheheLoop,
			new LWFAnimationInfo(
				ExpressionAnimation.EheheLoop,
				335,
				4
			)
		);
		
		animations.Add(
			ExpressionAnimation.EheheStart,
			new LWFAnimationInfo(
				ExpressionAnimation.EheheStart,
				355,
				3
			)
		);
		
		animations.Add(
			ExpressionAnimation.HappyLoop,
			new LWFAnimationInfo(
				ExpressionAnimation.HappyLoop,
				375,
				20
			)
		);
		
		animations.Add(
			ExpressionAnimation.HappyStart,
			new LWFAnimationInfo(
				ExpressionAnimation.HappyStart,
				395,
				3
			)
		);
		
		animations.Add(
			ExpressionAnimation.HmmLoop,
			new LWFAnimationInfo(
				ExpressionAnimation.HmmLoop,
				415,
				21
			)
		);
		
		animations.Add(
			ExpressionAnimation.HmmStart,
			new LWFAnimationInfo(
				ExpressionAnimation.HmmStart,
				436,
				3
			)
		);
		
		animations.Add(
			ExpressionAnimation.OuchLoop,
			new LWFAnimationInfo(
				ExpressionAnimation.OuchLoop,
				456,
				20
			)
		);
		
		animations.Add(
			ExpressionAnimation.OuchStart,
			new LWFAnimationInfo(
				ExpressionAnimation.OuchStart,
				476,
				3
			)
		);
		
		animations.Add(
			ExpressionAnimation.PossessedLoop,
			new LWFAnimationInfo(
				ExpressionAnimation.PossessedLoop,
				496,
				10
			)
		);
		
		animations.Add(
			ExpressionAnimation.PossessedStart,
			new LWFAnimationInfo(
				ExpressionAnimation.PossessedStart,
				516,
				3
			)
		);
		
		animations.Add(
			ExpressionAnimation.PukeLoop,
			new LWFAnimationInfo(
				ExpressionAnimation.PukeLoop,
				536,
				11
			)
		);
		
		animations.Add(
			ExpressionAnimation.PukeStart,
			new LWFAnimationInfo(
				ExpressionAnimation.PukeStart,
				556,
				3
			)
		);
		
		animations.Add(
			ExpressionAnimation.SadLoop,
			new LWFAnimationInfo(
				ExpressionAnimation.SadLoop,
				576,
				20
			)
		);
		
		animations.Add(
			ExpressionAnimation.SadStart,
			new LWFAnimationInfo(
				ExpressionAnimation.SadStart,
				596,
				3
			)
		);
		
		animations.Add(
			ExpressionAnimation.SurprisedLoop,
			new LWFAnimationInfo(
				ExpressionAnimation.SurprisedLoop,
				616,
				13
			)
		);
		
		animations.Add(
			ExpressionAnimation.SurprisedStart,
			new LWFAnimationInfo(
				ExpressionAnimation.SurprisedStart,
				636,
				3
			)
		);
		
		animations.Add(
			ExpressionAnimation.TauntLoop,
			new LWFAnimationInfo(
				ExpressionAnimation.TauntLoop,
				657,
				20
			)
		);
		
		animations.Add(
			ExpressionAnimation.TauntStart,
			new LWFAnimationInfo(
				ExpressionAnimation.TauntStart,
				677,
				3
			)
		);
		
		// The DumbDumb start and loop share the same span, frames 700 to 704. The two Normal
		// entries both cover a one-frame span from 700.
		animations.Add(
			ExpressionAnimation.DumbDumbStart,
			new LWFAnimationInfo(
				ExpressionAnimation.DumbDumbStart,
				700,
				4
			)
		);
		
		animations.Add(
			ExpressionAnimation.DumbDumbLoop,
			new LWFAnimationInfo(
				ExpressionAnimation.DumbDumbLoop,
				700,
				4
			)
		);
		
		animations.Add(
			ExpressionAnimation.NormalStart,
			new LWFAnimationInfo(
				ExpressionAnimation.NormalStart,
				700,
				1
			)
		);
		
		animations.Add(
			ExpressionAnimation.NormalLoop,
			new LWFAnimationInfo(
				ExpressionAnimation.NormalLoop,
				700,
				1
			)
		);
	
		
		// The flag is set only after all 36 entries have been added.
		infoInitialized = true;
	}
}
