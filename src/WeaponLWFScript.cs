/*
 * A thin front for a WeaponLWFSprite. It plays and stops animations, remembers which one is
 * current, and forwards delegate registration to the sprite.
 */
using UnityEngine;

public class WeaponLWFScript : MonoBehaviour 
{
	/// <summary>
	/// Must be assigned; every method dereferences it.
	/// </summary>
	public WeaponLWFSprite lwfSprite;
	
	public WeaponLWFSprite.Animations defaultAnimation = WeaponLWFSprite.Animations.None;
	public bool overridePos = false;

	
	public bool looped = false;
	
	
	
	private WeaponLWFSprite.Animations _currentAnimation = WeaponLWFSprite.Animations.None;	

	public WeaponLWFSprite.Animations currentAnimation	{ 
		get	{return _currentAnimation; }
		protected set	{_currentAnimation = value; }
	}
	
	
	
	protected virtual void Awake()
	{
	}
	
	public virtual void PlayAnimation(WeaponLWFSprite.Animations animation, bool loop)
	{
		// Whether the last play looped is remembered, so StopAnimation halts only a looping
		// animation.
		looped = loop;
		lwfSprite.PlayAnimation(animation, loop);
		_currentAnimation = animation;
	}
	
	public virtual void StopAnimation()
	{
		if(looped == true)
		{
			lwfSprite.StopLoopAnimation();
		}
		// Current is reset to None even when a one-shot animation is still playing.
		_currentAnimation = WeaponLWFSprite.Animations.None;	//reset the scripts current animation to none
	}
	
	public virtual void RegisterWeaponActiveDelegate(WeaponLWFSprite.WeaponActiveDelegate handler)
	{
		lwfSprite.weaponActiveDelegate += handler;
	}
	
	public virtual void UnregisterWeaponActiveDelegate(WeaponLWFSprite.WeaponActiveDelegate handler)
	{
		lwfSprite.weaponActiveDelegate -= handler;
	}
	
	public virtual void RegisterAnimationCompleteDelegate(LWFSprite.LWFAnimationCompleteDelegate handler)
	{
		lwfSprite.AnimationCompleteDelegate += handler;
	}
	
	public virtual void UnregisterAnimationCompleteDelegate(LWFSprite.LWFAnimationCompleteDelegate handler)
	{
		lwfSprite.AnimationCompleteDelegate -= handler;
	}
	
}
