using UnityEngine;
using System.Collections;

public class WhipWeaponScript : WeaponScript
{
	// You need to have this reference the GenericLWFScript that's used by the whip game object
	public GenericLWFScript lwfScript;
	
	public AudioClip whipSound;
	
	// cooldowns for each weaponLevel
	public float[] autofireCooldown;
	
	protected BossScript boss;
	
	// this is the whip's collider
	protected Collider thisCollider;
	protected LWFSprite lwfSprite;
	
	protected int startUpFrame;
	// the frame where whip is in active state
	protected int activeFrame;
	
	protected bool alreadyHit = false;
	
	protected bool isWeaponActive = false;
	protected bool isStoppingAnimation = false;
	
	public WhipWeaponScript()
	{}
	
	protected override void Start()
	{
		thisCollider = GetComponent(typeof(Collider)) as Collider;
		isWeaponActive = false;
		
		// An inspector reference is preferred; otherwise the first child GenericLWFScript is used.
		if(lwfScript == null){
			lwfScript = theTransform.GetComponentInChildren(typeof(GenericLWFScript)) as GenericLWFScript;
		}
		if(lwfScript != null){
			lwfScript.RegisterAnimationCompleteDelegate(AnimationCompleteHandler);
			lwfSprite = (LWFSprite)lwfScript.lwfSprite;
		} else {
			Debug.LogError("CANNOT FIND LWF SCRIPT!!");
		}
	
	}
	
	protected override void Update()
	{
		base.Update();
	}
	
	/// <summary>
	/// While the lash is active, the first boss part it meets is hurt, with the whip's crack.
	/// </summary>
	protected virtual void OnTriggerEnter(Collider collider)
	{
		if ( !isWeaponActive || alreadyHit || !BossScript.IsCollideWithBoss(collider) )
			return;
		alreadyHit = true;
		SendBossDamage(collider);
		SoundManager.PlaySound(whipSound, gameObject, false);
		
		#region whip_hits_boss
		boss = BossScript.GetBossObject();
		// boss reacts (flattened animation triggered) according to collision distance
		iTween.MoveTo(boss.bossObject, iTween.Hash("position", boss.transform.position, "time", activeFrame*0.04f/2));
		// The expression is mirrored by which side of the whip the boss's highest collider is on.
		if(boss.bossHighestCollider.transform.position.x < theTransform.position.x)
		{
            boss.playBossAnimationTween(BossExpression.Flattened_A,0.1f, 0.1f, 0.1f, 0.1f, 0.1f);
		}
		else
		{
            boss.playBossAnimationTween(BossExpression.Flattened_B,0.1f, 0.1f, 0.1f, 0.1f, 0.1f);
		}
		#endregion
	}
	
	public virtual void MoveWeapon(GameObject iTouchedGO, Vector3 iBeganPos, Vector3 iEndedPos, float lerpTime)
	{
		// Touches come in world points on the boss's plane.
		Vector3 newPos = iEndedPos;
		
		// Unity's Vector3 equality is approximate (within about 1e-5). From HEAD_POS a rightward
		// move takes twice as long and a leftward one half as long; elsewhere the rule is
		// mirrored. E.g. 0.3 s becomes 0.6 s or 0.15 s.
		if(this.theTransform.position == BossScript.HEAD_POS)
		{
			if(newPos.x > this.theTransform.position.x)
				lerpTime *= 2;
			else
				lerpTime *= 0.5f;
		}
		else
		{
			if(newPos.x < this.theTransform.position.x)
				lerpTime *= 2;
			else
				lerpTime *= 0.5f;
		}
			
		iTween.MoveTo(gameObject, iTween.Hash("position", newPos, "time", lerpTime));
		
	}
	
	/// <summary>
	/// The lash plays its animation and is active until it completes.
	/// </summary>
	public virtual void StartWhip()
	{
		isWeaponActive = true;
		alreadyHit = false;
		lwfScript.PlayAnimation();
	}
	
	public virtual void StopWhip()
	{
		isWeaponActive = false;
	}
	
	IEnumerator StopWeaponWhenStopCondition(float time)
	{
		yield return new WaitForSeconds(time);
		theTransform.position = Vector3.zero;
		Destroy(theTransform.gameObject);
	}
	
	/// <summary>
	/// Any completed animation ends the active window.
	/// </summary>
	protected void AnimationCompleteHandler(int startFrame, int endFrame){
		StopWhip();
	}
}
