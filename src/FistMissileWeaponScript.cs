/*
 * An arrow that first hovers, swinging its vertical velocity between up and down, then falls and
 * flies as an arrow. Start picks a random hover speed, and InitWeaponScript schedules EndHovering
 * after a random hoverDuration. Until then, FixedUpdate replaces the arrow physics with the
 * direction flips. A hit on the boss makes the struck collider a trigger, pushes the boss, damages
 * it and notifies the delegate.
 */
using UnityEngine;

public class FistMissileWeaponScript : ArrowWeaponScript
{
	public float hoverDuration;
	private bool isHovering = true;
	public float hoveringMovementFrequency = 0.3f;
	public float hoveringVelocity = 4.0f;
	private bool hoveringUp = true;
	
	public AudioClip endHoveringSound;
	
	public float[] fingerChance;
	public string fingerImage;
	
	// Player hit delegate for notification to weapon manager. Added for tutorial objectives.
	public delegate void MissileHitDelegate();
	
	public MissileHitDelegate missileHitDelegate;
	
	protected override void Start()
	{
		base.Start();
		
		// The speed is picked within 1.5 of the inspector value; a value of 4 gives 2.5 to 5.5.
		hoveringVelocity = Random.Range(hoveringVelocity - 1.5f, hoveringVelocity + 1.5f);
		rigidbody.velocity = new Vector3(0.0f, hoveringVelocity, 0.0f);
	}
	
	protected override void FixedUpdate()
	{
		if(isHovering)
		{
			// hoveringMovementFrequency acts as a speed threshold. Whenever the velocity passes it
			// in the current direction, the velocity is set to the same speed the other way.
			if((rigidbody.velocity.y > hoveringMovementFrequency && hoveringUp)
				|| (rigidbody.velocity.y < -hoveringMovementFrequency && !hoveringUp))
			{
				ChangeHoveringDirection();
			}
		}
		else
		{
			base.FixedUpdate();
		}
	}
	
	public override void InitWeaponScript(Vector3 iWeaponPosition, int iWeaponLevel)
	{
		base.InitWeaponScript(iWeaponPosition, iWeaponLevel);
		
		// The duration is picked within 2.5 seconds of the inspector value.
		hoverDuration = Random.Range(hoverDuration - 2.5f, hoverDuration + 2.5f);
		
		Invoke("EndHovering", hoverDuration);
	}
	
	protected override void OnCollisionEnter(Collision iCollision)
	{		
		if (!isDisabled)
		{
			GameObject collidedGO = iCollision.gameObject;
			
			if (collidedGO.tag == GHConst.TAG_BOSS)
			{
				//this puts the fist on to the boss
				
				iCollision.contacts[0].thisCollider.isTrigger = true;
				
				// Mapping the position to the viewport and straight back leaves it unchanged. The
				// impulse therefore works out to 0.2 units along the fist's forward axis.
				Vector3 position = Camera.main.WorldToViewportPoint(transform.position);
				Vector3 plusBackward = transform.position + (0.2f * -transform.forward);

				Vector3 cameraVelocity = (Camera.main.ViewportToWorldPoint(position)-plusBackward);
				iCollision.rigidbody.AddForce(cameraVelocity, ForceMode.Impulse);
				WeaponInteraction(iCollision.collider, true);
				if (missileHitDelegate != null)
					missileHitDelegate();
			}
		}
	}
	
	protected void EndHovering()
	{
		isHovering = false;
		gameObject.layer = LayerMask.NameToLayer("Default");
		StartCoroutine("TransformAudioSourceIntoAudioClipCoroutine", endHoveringSound);
		// The fist starts falling at 3 units a second, and FixedUpdate hands control to the base
		// arrow from then on.
		rigidbody.velocity = new Vector3(0.0f, -1.0f, 0.0f) * 3;
		
		if (gameObject.transform.FindChild("Glow") != null)
		{
			GameObject.Destroy(gameObject.transform.FindChild("Glow").gameObject);
		}
	}
	
	private void ChangeHoveringDirection()
	{
		if(hoveringUp)
		{
			rigidbody.velocity = new Vector3(0.0f, -hoveringVelocity, 0.0f);
		}
		else
		{
			rigidbody.velocity = new Vector3(0.0f, hoveringVelocity, 0.0f);
		}
		
		hoveringUp = !hoveringUp;
	}
}
