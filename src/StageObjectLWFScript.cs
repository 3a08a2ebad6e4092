/*
 * Wraps a StageObjectLWFSprite for one stage object and plays its default or a named animation.
 * Looped playback switches off clicks on the sprite's stage objects until StopAnimation turns them
 * back on. The delegate methods pass straight through to the sprite.
 */
using UnityEngine;
using System.Collections;

public class StageObjectLWFScript : MonoBehaviour {
	
	public StageObjectLWFSprite lwfSprite;
	
	public StageObjectLWFSprite.Animations defaultAnimation	= StageObjectLWFSprite.Animations.NONE;
	
	public StageObjectLWFSprite.Animations currentAnimation { get; protected set; }
	
	public bool overridePos = false;
	
	public bool looped = false;
	
	/// <summary>
	/// Parents the object under the scene object named "Stage", which must exist when Awake runs.
	/// </summary>
	protected virtual void Awake()
	{
		// make the child of stage object position
		this.gameObject.transform.parent = GameObject.Find("Stage").transform;
	}
	
	public virtual void PlayAnimation()
	{
		PlayAnimation(defaultAnimation);
	}
	
	public virtual void PlayAnimation(StageObjectLWFSprite.Animations animation)
	{
		//Play the animation
		lwfSprite.PlayAnimation(animation);
		
		// The coroutine only waits, one frame at a time, until the sprite reports the animation
		// complete.
		StartCoroutine(PlayAnimationCoroutine());
	}
	
	IEnumerator PlayAnimationCoroutine()
	{
		for(; lwfSprite.IsAnimationComplete() == false;){
			yield return 0;
		}
	}
	
	public virtual void PlayAnimation(StageObjectLWFSprite.Animations animation, bool loop)
	{
		// Every stage object on the sprite stays unclickable until StopAnimation.
		foreach(StageObjectScript stageObjectScript in lwfSprite.GetStageObjectScripts())
		{
			stageObjectScript.canClick = false;
		}
		
		lwfSprite.PlayAnimation(animation, loop);
	}
	
	public virtual void StopAnimation()
	{
		lwfSprite.StopAnimation();
	
		foreach(StageObjectScript stageObjectScript in lwfSprite.GetStageObjectScripts())
		{
			stageObjectScript.canClick = true;
		}
	}
	
	public virtual void RegisterObjectActiveDelegate(StageObjectLWFSprite.ObjectActiveDelegate handler)
	{
		this.lwfSprite.RegisterObjectActiveDelegate(handler);
	}
	
	public virtual void UnregisterObjectActiveDelegate(StageObjectLWFSprite.ObjectActiveDelegate handler)
	{
		this.lwfSprite.UnregisterObjectActiveDelegate(handler);
	}
	
	public virtual void RegisterAnimationCompleteDelegate(StageObjectLWFSprite.LWFAnimationCompleteDelegate handler)
	{
		this.lwfSprite.RegisterAnimationCompleteDelegate(handler);
	}
	
	public virtual void UnregisterAnimationCompleteDelegate(StageObjectLWFSprite.LWFAnimationCompleteDelegate handler)
	{
		this.lwfSprite.UnregisterAnimationCompleteDelegate(handler);
	}
}
