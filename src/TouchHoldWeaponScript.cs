using UnityEngine;

public class TouchHoldWeaponScript : WeaponScript
{
	public bool LookRotation;
	public float MaxDragSpeed;
	
	public TouchHoldWeaponScript()
	{}
	
	/// <summary>
	/// Does not call base.Start; only the boss reference is set up.
	/// </summary>
	protected override void Start()
	{	
		boss = (BossScript)FindObjectOfType(typeof(BossScript));
	}
	
	private float timestamp;
	protected override void Update()
	{
		if(gameObject)
		{
			if(LookRotation)
			{
				if(Time.time - timestamp >= 0.01f)
				{

					var target = BossScript.GetBossObject().GetHighestColliderFromInstanceID(0);
					
					if(target != null)
					{
						// Per-weapon yaw so each model's working end faces the boss; weapons not
						// listed use no offset.
						Vector3 mod = Vector3.zero; // offset angle to find weapon mouth/nose etc
						
						switch(weaponID)
						{
							case WeaponID.BroomstickBluestick : 
							case WeaponID.BroomstickGreenstick : 
							case WeaponID.BroomstickRedstick : 
								mod = new Vector3(0,90f,0); 
								break;
							case WeaponID.ShampooRoyale : 
							case WeaponID.ShampooStandard :
							case WeaponID.ShampooStrawberry :
								mod = new Vector3(0,180f,0);
								break;
							case WeaponID.Toothbrush_A :
							case WeaponID.Toothbrush_B : 
							case WeaponID.Toothbrush_C : 
								mod = new Vector3(0,10f,0);
								break;
						}
						
						// The look direction runs from the target to the weapon. The
						// left-multiplied offset is applied about world axes after the look
						// rotation.
						transform.rotation = Quaternion.Euler(mod) * Quaternion.LookRotation(transform.position - target.transform.position);
						
					}
					
					timestamp = 0;
				}
				
				timestamp += Time.deltaTime;
				
			}
		}
	}
	
	/// <summary>
	/// The weapon is held under the finger; subclasses may override it and HideWeapon.
	/// </summary>
	public virtual void MoveWeapon(Vector3 iBeganPos, Vector3 iEndedPos)
	{
		theTransform.position = iEndedPos;
	}
	
	public virtual void HideWeapon(Vector3 iBeganPos, Vector3 iEndedPos)
	{}
	
	/// <summary>
	/// A held weapon is never launched again: leaving what it hit lets its next meeting with the boss hurt.
	/// </summary>
	protected virtual void OnCollisionExit(Collision iCollision)
	{
		hasCollided = false;
	}
}
