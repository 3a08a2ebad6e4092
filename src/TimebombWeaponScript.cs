/*
 * A grenade that starts a countdown as soon as Start runs. It beeps once a second, then beeps once
 * more and explodes where it stands.
 */
using UnityEngine;
using System.Collections;

public class TimebombWeaponScript : GrenadeWeaponScript
{
	public float InitialCD;
	public GameObject CDImage;
	public AudioClip CDBeepSound;
	
	tk2dSprite CDSprite;
	
	protected override void Start ()
	{
		CDSprite = CDImage.GetComponentInChildren(typeof(tk2dSprite)) as tk2dSprite;
		base.Start ();
		StartCoroutine(maturingTimebomb(InitialCD));
	}
	
	/// <summary>
	/// With InitialCD 3, the loop runs for the counts 3, 2, 1 and 0. That gives four beeps one
	/// second apart, then a final beep and the explosion. With 2.5, it runs for 2.5, 1.5 and 0.5,
	/// which gives three beeps.
	/// </summary>
	IEnumerator maturingTimebomb(float seconds)
	{
		float timeCount = seconds;
		while(timeCount>=0)
		{
			int count = (int)timeCount;
			Debug.Log(""+count);
			SoundManager.PlaySound(CDBeepSound, gameObject, false);
			yield return new WaitForSeconds(1);
			timeCount -= 1;
		}
		SoundManager.PlaySound(CDBeepSound, gameObject, false);
		DoExplosion(theTransform.position);
	}
}
