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
		/// NONE is -1, so it cannot match any animation's position.
		/// </summary>
		NONE = -1,
		Anim0 = 0,
		Anim1,
		Anim2,
		Anim3,
		Anim4,
		Anim5,
		Anim6,
		Anim7,
		Anim8,
		Anim9,
		INTRO_DRAW,
		LFT_STAND2CAUTION,
		LFT_STAND2WAIT00,
		LFT_THREATEN_STAND2CRY,
		LFT_THREATEN_CRY,
		RUS_BEAR_AURORAPOSE2,
		RUS_BEAR_AURORAPOSE4,
		RUS_BEAR_TETORIS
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
	public Animations 			currentAnimation { get; protected set; }
	/// <summary>
	/// Played by itself after a one-shot animation ends; NONE plays nothing.
	/// </summary>
	public Animations defaultAnimation = Animations.NONE;
	protected AnimationEnumerator enumerator;
	protected LWFAnimationInfo			currentAnimationInfo;
	
	protected bool infoInitialized = false;

	
	//---------------------------------------------------------------------------------------------------------
	/// <summary>
	/// Builds this sprite's animation map from its movie's labels, once for each movie name: an
	/// animation runs from its label to the timeline's next stop, and a label named after it with
	/// "_HIT" opens its active window, which lasts to its end.
	/// </summary>
	public void InitializeAnimationFlags()
	{
		if (!allStageAnimations.TryGetValue(name, out animations))
		{
			animations = new Dictionary<Animations, LWFAnimationInfo>();
			for (int i = 0; i < labels.Length; i++)
			{
				Animations anim;
				if (!System.Enum.TryParse(labels[i], out anim))
					continue;
				int end = totalFrames;
				foreach (int stop in stopFrames)
					if (stop > labelFrames[i] && stop < end)
						end = stop;
				animations[anim] = new LWFAnimationInfo(anim, labelFrames[i], end - labelFrames[i]);
				int hit = System.Array.IndexOf(labels, labels[i] + "_HIT");
				if (hit >= 0)
					animations[anim].SetHitInfo(labelFrames[hit] - labelFrames[i], end - labelFrames[hit]);
			}
			allStageAnimations[name] = animations;
		}
		infoInitialized = true;
	}
	
	//---------------------------------------------------------------------------------------------------------
	protected virtual void Awake()
	{
		if (allStageAnimations == null)
		{
			allStageAnimations = new Dictionary<string, Dictionary<Animations, LWFAnimationInfo>>();
		}
		InitializeAnimationFlags();
		enumerator = new AnimationEnumerator(this);
		AnimationCompleteDelegate += animationCompleteHandler;
	}
	
	/// <summary>
	/// The owner hears which animation ended; after a one-shot nobody followed, the default plays.
	/// </summary>
	protected virtual void animationCompleteHandler( int startFrame, int endFrame )
	{
		if (animationCompleteDelegate != null)
			animationCompleteDelegate(ownerGO, currentAnimation);
		if (!isPlaying && defaultAnimation != Animations.NONE)
			PlayAnimation(defaultAnimation, false);
	}
	
	/// <summary>
	/// The object of the StageObjectLWFScript that owns this sprite, whose callers compare it.
	/// </summary>
	protected GameObject ownerGO
	{
		get
		{
			StageObjectLWFScript owner = GetComponentInParent<StageObjectLWFScript>();
			return owner != null ? owner.gameObject : gameObject;
		}
	}
	
	/// <summary>
	/// Steps one play: each frame it opens or closes the active window and tells the listeners,
	/// and it is done once the play has stopped.
	/// </summary>
	protected class AnimationEnumerator
	{
		private readonly StageObjectLWFSprite sprite;
		private bool isDone = true;
		
		public AnimationEnumerator(StageObjectLWFSprite iSprite)
		{
			sprite = iSprite;
		}
		
		public void Restart()
		{
			isDone = false;
		}
		
		public bool IsDone()
		{
			return isDone;
		}
		
		public void MoveNext()
		{
			LWFAnimationInfo info = sprite.currentAnimationInfo;
			int frame = sprite.currentFrame - info.startFrame;
			bool active = sprite.isPlaying && info.hitDuration > 0 && frame >= info.hitStart && frame < info.hitStart + info.hitDuration;
			if (active != sprite.isActive)
			{
				sprite.isActive = active;
				if (sprite.objectActiveDelegate != null)
					sprite.objectActiveDelegate(sprite.ownerGO, active);
			}
			isDone = !sprite.isPlaying;
		}
	}
	
	public void RegisterAnimationCompleteDelegate(LWFAnimationCompleteDelegate iHandler)
	{
		animationCompleteDelegate = iHandler;
	}
	
	public void UnregisterAnimationCompleteDelegate(LWFAnimationCompleteDelegate iHandler)
	{
		animationCompleteDelegate -= iHandler;
	}
	
	public void RegisterObjectActiveDelegate(ObjectActiveDelegate iHandler)
	{
		objectActiveDelegate = iHandler;
	}
	
	public void UnregisterObjectActiveDelegate(ObjectActiveDelegate iHandler)
	{
		objectActiveDelegate -= iHandler;
	}
	
	public StageObjectScript[] GetStageObjectScripts()
	{
		return ownerGO.GetComponentsInChildren<StageObjectScript>();
	}
	
	public bool IsAnimationComplete()
	{
		return !isPlaying;
	}
	
	//---------------------------------------------------------------------------------------------------------
	// per-frame
	//---------------------------------------------------------------------------------------------------------	
	protected override void Update()
	{
		base.Update();
		if (!enumerator.IsDone() ) enumerator.MoveNext();
	}
		
	public void PlayAnimation( Animations anim )
	{
		PlayAnimation(anim, false);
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
				Debug.Log("No animation defined for: " + anim);
				return;
			}	
		
			// The LWF label played is the enum name, for example "Anim3".
			gotoAndPlay( anim.ToString() );
			isLooping = looped;
						
			currentAnimation = anim;
			currentAnimationInfo = animations[anim];			
			enumerator.Restart();
		}
	}
}
