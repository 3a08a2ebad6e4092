/*
 * A background character that plays its reaction animation when the boss dies and then settles
 * back into its idle animation.
 */
using UnityEngine;

public class BackgroundNPCLWFScript : StageObjectLWFScript {
	
	public StageObjectLWFSprite.Animations idleAnimation;
	
	public StageObjectLWFSprite.Animations reactionAnimation;
	
	//Use this for initialization
	protected void Start () {
		lwfSprite.RegisterAnimationCompleteDelegate(AnimationCompleteHandler);
		// The handler is removed in OnDestroy so the static delegate does not call into a
		// destroyed character.
		WeaponManager.BossDeathDelegate += BossDeathHandler;
	}
	
	protected void OnDestroy()
	{
		WeaponManager.BossDeathDelegate -= BossDeathHandler;
	}
	
	protected void BossDeathHandler(bool iIsDramaticKill, WeaponID iWeaponID, BodyPart iBodyPart, bool iHadCrown)
	{
		PlayAnimation(reactionAnimation);
		
		lwfSprite.defaultAnimation = idleAnimation;
	}
	
	protected void AnimationCompleteHandler(GameObject gameObject, StageObjectLWFSprite.Animations currentAnimation)
	{
		// The completion delegate reports which object finished, and only this character's own
		// reaction ending starts idle.
		if(this.gameObject == gameObject && currentAnimation == reactionAnimation)
		{
			PlayAnimation(idleAnimation);
		}
	}
}
