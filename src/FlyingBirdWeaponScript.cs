/*
 * A thrown bird that rises to the boss's head height, stops and keeps spinning. While the boss
 * head is being hit, it is steered each frame toward the camera's centre and marked swiped. On
 * reaching that point, it parents to the camera and rescales its head by difficulty. A collision
 * hides its visuals and, if swiped, either breaks the bird apart on timers or destroys it. Either
 * way it then calls completeObjective.
 */
using UnityEngine;

public class FlyingBirdWeaponScript : WeaponScript
{
	public float rotationSpeed;	
	public GameObject birdHead;
	public GameObject birdBody;
	public float newDestroyTime;
	public AudioClip[] birdBreakSounds;
	public bool birdSwiped;
	protected float objectiveHeight;
	protected bool overCamera;
	public float headRadius = 0.15f;
	/// <summary>
	/// Taken from the spin speed, one entry per difficulty.
	/// </summary>
	public float[] difficultyMod;
	
	protected override void Start ()
	{
		base.Start();
		
		// A modifier of 55 gives 300 degrees a second.
		rotationSpeed = 355 - difficultyMod[(int)GameModel.difficulty];
		// It rises to the height of the boss's head and floats there.
		objectiveHeight = BossScript.HEAD_POS.y + 1.5f;
		
		overCamera = false;
	}
	
	protected override void OnCollisionEnter(Collision iCollision)
	{
		base.OnCollisionEnter (iCollision);
		
		{
			if(gameObject)
			{
				GameObject visuals = gameObject.transform.FindChild("Visuals").gameObject;
				if(visuals)
				{
					visuals.SetActive(false);
				}
			}
			
			if(birdSwiped)
			{
				if(gameObject && !overCamera)
				{
					// The head's first child is activated, detached and given the same delayed
					// destroy as the head and body.
					GameObject neck = birdHead.transform.GetChild(0).gameObject;
					neck.SetActive(true);
					
					{
						neck.transform.parent = null;
						Destroy (neck, newDestroyTime);
						
						Destroy(birdHead, newDestroyTime);
						Destroy(birdBody, newDestroyTime);
						
						SoundManager.PlaySound(birdBreakSounds[Random.Range(0, birdBreakSounds.Length)], gameObject, false, 1f);
					}
				}
				else if(gameObject)
				{
					Destroy(gameObject);
				}
			}
			
			completeObjective();
		}
	}
	
	protected override void Update()
	{
		base.Update();
		
		if(boss && boss.headBeingHit)
		{
			// The viewport point at depth 0 lies at the camera itself. The velocity is the whole
			// offset to it, recomputed every frame the head is hit.
			rigidbody.velocity = Camera.main.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0.0f)) - transform.position;
			birdSwiped = true;
		}
		
		if(!birdSwiped)
		{
			// The check subtracts the 1.5 added in Start, so the bird stops at the head's own y.
			// Turning gravity off keeps it there.
			if(transform.position.y > objectiveHeight - 1.5f)
			{
				rigidbody.velocity = new Vector3(0.0f, 0.0f, 0.0f);
				rigidbody.useGravity = false;
			}
			
			rotateBird();
		}
		else
		{
			// The bird counts as arrived only within 0.001 of the camera point on both x and y.
			if((transform.position.x >= Camera.main.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0.0f)).x - 0.001f
				&& transform.position.x <= Camera.main.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0.0f)).x + 0.001f)
				&& (transform.position.y >= Camera.main.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0.0f)).y - 0.001f
				&& transform.position.y <= Camera.main.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0.0f)).y + 0.001f))
				{
					overCamera = true;
					
					gameObject.layer = LayerMask.NameToLayer("NoDraw");
					
					rigidbody.useGravity = false;
					
					gameObject.transform.parent = Camera.main.transform;
					
					// Hard gives a factor of 1, normal 2, and any other difficulty 3.
					float headScaleInterpolationFactor = GameModel.difficulty == Difficulty.HARD ? 1.0f
						: GameModel.difficulty == Difficulty.NORMAL ? 2.0f
						: 3.0f;
					
					birdBody.transform.parent = birdHead.transform;
					
					// Each axis blends from 1/(1 - headRadius) toward the bird's scale by
					// 1/factor. With headRadius 0.15 the start is about 1.176, so a bird of scale
					// 2 gets 2 on hard and about 1.59 on normal.
					birdHead.transform.localScale = new Vector3((1 / (1 - headRadius)) + ((transform.localScale.x - (1 / (1 - headRadius))) / headScaleInterpolationFactor)
						, (1 / (1 - headRadius)) + ((transform.localScale.y - (1 / (1 - headRadius))) / headScaleInterpolationFactor)
						, 1);
				}
				else
				{
					rotateBird();
					gameObject.layer = LayerMask.NameToLayer("NoDraw");
				}
		}
	}
	
	/// <summary>
	/// The bird spins at its speed.
	/// </summary>
	protected virtual void rotateBird()
	{
		transform.Rotate(new Vector3(0, 0, rotationSpeed * Time.deltaTime));
	}
	
	protected virtual void completeObjective()
	{
	}
}
