using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// LWF sprite for stage objects with animations Anim0 to Anim9, each mapped to frame and hit
/// information. The map shared by all instances is a static dictionary keyed by string, made once
/// by the first Awake. PlayAnimation looks the animation up in this instance's map, jumps to the
/// LWF label named after it, and records it as current. Update runs the base update and then
/// advances enumerator one step per frame until it is done.
/// </summary>
public class StageObjectLWFSprite : GenericLWFSprite
{	
	#region Animations	
	public enum Animations
	{
		/// <summary>
		/// None is -1, so it cannot match any animation's position.
		/// </summary>
		None = -1,
		Anim0 = 0,
		Anim1,
		Anim2,
		Anim3,
		Anim4,
		Anim5,
		Anim6,
		Anim7,
		Anim8,
		Anim9
	};
	
	/// <summary>
	/// Start frame and frame count of one animation, plus an optional hit window set apart from
	/// them by SetHitInfo.
	/// </summary>
	protected class LWFAnimationInfo
	{
		public Animations animation;
		public int startFrame;
		public int frameCount;
		public int hitStart;
		public int hitDuration;
		
		public LWFAnimationInfo( Animations ani, int strt, int cnt )
		{
			animation = ani; startFrame = strt; frameCount = cnt;
		}
		
		public void SetHitInfo( int start, int duration )
		{
			hitStart = start; hitDuration = duration;
		}
	};

	public delegate void LWFAnimationCompleteDelegate( GameObject gameObject, Animations currentAnimation );
	public LWFAnimationCompleteDelegate	 animationCompleteDelegate;
	
	public delegate void ObjectActiveDelegate( GameObject gameObject, bool isActive );
	public ObjectActiveDelegate objectActiveDelegate;
			
	#endregion // Animations
	
	// containers and states
	protected bool 		isActive = false;
	/// <summary>
	/// Static, so one instance's Awake creates it and every instance of this class shares it.
	/// </summary>
	protected static 	Dictionary<string, Dictionary<Animations, LWFAnimationInfo>> allStageAnimations = null;
	/// <summary>
	/// This instance's map must be filled before PlayAnimation, which calls ContainsKey on it.
	/// </summary>
	protected Dictionary<Animations, LWFAnimationInfo> animations;
	
	// player options
	protected Animations 			currentAnimation;
	protected LWFAnimationInfo			currentAnimationInfo;
	
	protected bool infoInitialized = false;

	
	//---------------------------------------------------------------------------------------------------------
	public void InitializeAnimationFlags()
	{
		infoInitialized = true;
	}
	
	//---------------------------------------------------------------------------------------------------------
	protected virtual void Awake()
	{
		if (allStageAnimations == null)
		{
			allStageAnimations = new Dictionary<string, Dictionary<Animations, LWFAnimationInfo>>();
		}
	}
	
	protected virtual void animationCompleteHandler( int startFrame, int endFrame )
	{
	}
	
	//---------------------------------------------------------------------------------------------------------
	// per-frame
	//---------------------------------------------------------------------------------------------------------	
	protected override void Update()
	{
		base.Update();
		if (!enumerator.IsDone() ) enumerator.MoveNext();
	}
		
	//---------------------------------------------------------------------------------------------------------
	public void PlayAnimation( Animations anim, bool looped )
	{
		{
			// If the animation is not defined, bail
			if ( !animations.ContainsKey(anim))
			{
				// An undefined animation only logs a message and leaves the current animation
				// unchanged.
				GHUtils.DebugLog("No animation defined for: " + anim);
				return;
			}	
		
			// The LWF label played is the enum name, for example "Anim3".
			gotoAndPlay( anim.ToString() );
						
			currentAnimation = anim;
			currentAnimationInfo = animations[anim];			
		}
	}
}
