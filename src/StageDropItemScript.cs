/*
 * Base for dropped pickups. CollectNow refreshes the share context for the reward type, pays the
 * player the amount of that type unless it is a weapon, plays the collect sound and destroys the
 * pickup. Selected starts an auto-collect coroutine that slides the pickup from where it was
 * toward the player over autoCollectTimer seconds, then hands off to a one-second chase; a pickup
 * that reaches the player, or whose chase ends, is collected.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class StageDropItemScript : MonoBehaviour
{
	protected static float FLY_TIME = 0;
	
	public float collectRadius = 4;
	public AudioClip collectSound;
	public RewardID iRewardType = RewardID.NONE;
	public float autoCollectTimer = 30000;
	
	public bool disableAutoCollect = false;

	public float amount;
	
	protected bool isCollecting = false;
	
	
	//---------------------------------------------------------------------------------------------------
	protected virtual void Start()
	{
		if (!disableAutoCollect)
			Selected();
	}
	
	//---------------------------------------------------------------------------------------------------
	public virtual void CollectNow()
	{
		HelpAndFacebook.HelpAndFacebookInstance.RefreshShareContextBasedOnReward(iRewardType);
		
		CollectItem();

	}
	
	//---------------------------------------------------------------------------------------------------
	/// <summary>
	/// A touch near the drop collects it, once.
	/// </summary>
	public virtual void TouchBegan(Vector3 iTouchPos)
	{
		if (isCollecting || Vector3.Distance(iTouchPos, transform.position) > collectRadius)
			return;
		isCollecting = true;
		CollectNow();
	}
	
	//---------------------------------------------------------------------------------------------------
	protected virtual void CollectItem()
	{
		// Weapon drops pay no currency here; subclasses such as the weapon-part chest handle
		// those.
		if (iRewardType != RewardID.WEAPON)
		{
			GameModel.instance.playerModel.AddReward(iRewardType, amount, IncomeType.STAGE_DROP_PICKED_UP);
		}
		
		if (collectSound != null) SoundManager.PlaySound(collectSound, gameObject, true);
		
		// DestroyObject removes the pickup at the end of the frame, after the payout and sound.
		DestroyObject(gameObject);	
	}

	//---------------------------------------------------------------------------------------------------
	IEnumerator DoFlyToPlayer(float iDur)
	{
		// The pickup becomes a trigger, so it passes through colliders while flying.
		gameObject.collider.isTrigger = true;
		
		while (iDur > 0)
		{
			iDur -= Time.deltaTime;
			
			// Each frame covers the deltaTime fraction of the remaining distance; at 60 fps that
			// is about 1/60, so the pickup slows as it nears the player.
			transform.position = Vector3.Lerp(transform.position, HUD.instance.coinText.transform.position, Time.deltaTime);
			
			transform.LookAt(HUD.instance.coinText.transform.position, Vector3.up);
			
			// Within 0.25 units the pickup is collected.
			if (Vector3.Distance(transform.position, HUD.instance.coinText.transform.position) < 0.25f)
			{
				CollectNow();
				break;
			}
			
			yield return 0;
		}
		
		if (iDur <= 0)
		{
			CollectNow();
		}
	}
	
    //---------------------------------------------------------------------------------------------------
	IEnumerator DoAutoCollectTimer()
	{
		float timer = autoCollectTimer;
		Vector3 initialPosition = transform.position;
		
		// The timer is used as a check, if it's 30000 that means the game is kinda loading  and we don't want to move stuff before that point
		// This is a super hack
		while(timer > 0 && timer != 30000)
		{
			timer -= Time.deltaTime;
			
			// The fraction (autoCollectTimer − timer) / autoCollectTimer grows from 0 to 1. With a
			// 2 s timer, after 0.5 s the pickup is a quarter of the way from its start to the
			// player.
			transform.position = Vector3.Lerp(initialPosition, HUD.instance.coinText.transform.position, (autoCollectTimer - timer) / autoCollectTimer);
			transform.LookAt(HUD.instance.coinText.transform.position, Vector3.up);
			
			if (Vector3.Distance(transform.position, HUD.instance.coinText.transform.position) < 0.25f)
			{
			  CollectNow();
			  break;
			}
			    
			yield return 0;
		}
		
		// Only an elapsed timer starts the chase; a pickup destroyed near the player ends the loop
		// with time still left.
		if(timer <= 0)
		{
			IEnumerator collectEnumerator = DoFlyToPlayer(1);
		    StartCoroutine(collectEnumerator);
		    
		    yield return 0;
		}
	}

	//---------------------------------------------------------------------------------------------------    
    public void Selected()
    {
	    IEnumerator thisEnumerator = DoAutoCollectTimer();
	    StartCoroutine(thisEnumerator);
    }
}
