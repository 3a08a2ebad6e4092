/*
 * An LWF sprite that knows the frame ranges of each weapon's animations. InitializeAnimationFlags
 * builds this instance's table once and records it in a static per-weapon dictionary.
 * PlayAnimation then jumps to an animation's first frame and, if asked, loops over its range.
 */
using System.Collections.Generic;
using UnityEngine;

public class WeaponLWFSprite : GenericLWFSprite
{	
	public WeaponID weaponID;
	public WeaponActiveDelegate weaponActiveDelegate;
	
	protected bool isActive = false;
	
	// LWF Animation Flags
	public enum Animations {None = -1, Anim0, Anim1, Anim2, Anim3, Anim4, Anim5, Anim6, Anim7, Anim8, Anim9};

	protected Animations currentAnimation;
	protected LWFAnimationInfo currentAnimationInfo;
	
	protected bool infoInitialized = false;
	
	protected Dictionary<Animations, LWFAnimationInfo> animations;
	/// <summary>
	/// Static, so it is shared by every instance; the first table built for each weapon ID is the
	/// one kept.
	/// </summary>
	protected static Dictionary<WeaponID, Dictionary<Animations, LWFAnimationInfo>> allWeaponAnimations = null;
	
	public delegate void WeaponActiveDelegate(bool isActive);
	
	
	
	protected class LWFAnimationInfo
	{
		public Animations animation;
		public int startFrame;
		public int frameCount;
		public int hitStart;
		public int hitDuration;
		
		public LWFAnimationInfo(Animations ani, int strt, int cnt)
		{
			animation = ani;
			startFrame = strt;
			frameCount = cnt;
			// Hit info starts at zero until SetHitInfo is called.
			hitStart = 0;
			hitDuration = 0;
		}
		
		public void SetHitInfo(int start, int duration)
		{
			hitStart = start;
			hitDuration = duration;
		}
	}
	
	
	
	/// <summary>
	/// Must run before PlayAnimation, since animations is null until then.
	/// </summary>
	public void InitializeAnimationFlags()
	{
		// Returns early on a second call, so the table is built only once per instance.
		if(animations == null)
			animations = new Dictionary<Animations, LWFAnimationInfo>();
		else
			return;
		
		
		if(allWeaponAnimations == null){
			allWeaponAnimations = new Dictionary<WeaponID, Dictionary<Animations, LWFAnimationInfo>>();
		}
		
		// Tesla gets Anim0 over 120 frames and the Takoyaki variants over 90, both starting at
		// frame 0. Other weapons get an empty table, so playing any animation on them throws
		// KeyNotFoundException.
		switch(weaponID)
		{
			case WeaponID.Tesla:
				animations.Add(Animations.Anim0, new LWFAnimationInfo(Animations.Anim0, 0, 120));
				break;
			case WeaponID.TakoyakiA:
			case WeaponID.TakoyakiB:
			case WeaponID.TakoyakiC:
				animations.Add(Animations.Anim0, new LWFAnimationInfo(Animations.Anim0, 0, 90));
				break;
			default : break;
		}
		if(allWeaponAnimations.ContainsKey(weaponID) == false){
			allWeaponAnimations[weaponID] = animations;
		}
		infoInitialized = true;
	}
	
	protected virtual void Awake()
	{
		
	}
	
	protected override void Update()
	{
		base.Update();
	}
	
	public void PlayAnimation(Animations anim, bool looped)
	{
		// None is ignored; it does not stop the animation that is playing.
		if(anim != Animations.None)
		{
				
				currentAnimation = anim;
				currentAnimationInfo = animations[anim];
				this.ChangeCurrentFrame(currentAnimationInfo.startFrame);
				if(looped == true)
				{
					// The loop runs from startFrame to startFrame plus frameCount, for example
					// frames 0 to 120 for Tesla.
					this.StartLoopAnimation(currentAnimationInfo.startFrame,
								currentAnimationInfo.startFrame + currentAnimationInfo.frameCount);
				}
		}
	}

}
