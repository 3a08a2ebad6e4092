/*
 * Animates a bird icon whose head alternates between moving to a random point near its rest
 * position and holding still. Meanwhile the neck sprite is stretched and rotated to span from the
 * body to the head. The plain and custom heads are moved and given sprites together, and
 * SwitchSkin shows one or the other.
 */
using UnityEngine;

public class FlyingBirdCustomizationIconScript : WeaponCustomizationIconScript
{
	// Bird Script
	protected tk2dSprite birdHeadSprite; // The Normal Bird Head Sprite
	protected tk2dSprite customBirdHeadSprite; // Custom Skin Bird Head Sprite
	public GameObject birdBody;
	public GameObject birdNeck;
	public GameObject birdHead;
	public GameObject customBirdHead;
	public string moveSprite;
	public string holdSprite;
	public float headRadius;
	public float bodyLength;
	public float neckLength;
	public float moveTime;
	public float stayTime;
	protected SkinID currentSkin;

	private float phaseTimer;
	private bool isMoving;
	private Vector3 headRest, headFrom, headTo;

	protected override void Start()
	{
		birdHeadSprite = birdHead.GetComponent<tk2dSprite>();
		customBirdHeadSprite = customBirdHead.GetComponent<tk2dSprite>();
		// All three points start at rest, so the first hold keeps the head still and the first
		// move starts from rest.
		headRest = headFrom = headTo = birdHead.transform.localPosition;
		base.Start();
	}
	
	public override void SwitchSkin(SkinID iSkinID)
	{
		currentSkin = iSkinID;
		birdHead.SetActive(currentSkin == SkinID.None);
		customBirdHead.SetActive(currentSkin != SkinID.None);
		base.SwitchSkin(currentSkin);
	}
	
	/// <summary>
	/// The head moves for moveTime to a point within headRadius of its rest, holds for stayTime,
	/// and the neck stretches after it.
	/// </summary>
	protected virtual void Update()
	{
		phaseTimer += Time.deltaTime;
		// The phase length depends on the phase: moveTime while moving, stayTime while holding.
		// isMoving starts false, so the first phase is a hold.
		if (phaseTimer >= (isMoving ? moveTime : stayTime))
		{
			phaseTimer = 0f;
			isMoving = !isMoving;
			// Each move starts where the last one ended, so the head never jumps.
			headFrom = headTo;
			if (isMoving)
				headTo = headRest + (Vector3)(Random.insideUnitCircle * headRadius);
			string spriteName = isMoving ? moveSprite : holdSprite;
			birdHeadSprite.SetSprite(spriteName);
			customBirdHeadSprite.SetSprite(spriteName);
		}
		// phaseTimer restarts at 0 on each switch. With moveTime 0.5 and phaseTimer 0.25, the head
		// is halfway from headFrom to headTo.
		Vector3 head = isMoving ? Vector3.Lerp(headFrom, headTo, phaseTimer / moveTime) : headTo;
		birdHead.transform.localPosition = head;
		customBirdHead.transform.localPosition = head;
		// The body's position is the fixed end of the neck.
		StretchBird(birdBody.transform.localPosition, head);
	}
	
	protected virtual void StretchBird(Vector3 iBeganPos,Vector3 iEndedPos)
	{
		Vector3 neck = iEndedPos - iBeganPos;
		// The neck sprite is centred halfway between body and head.
		birdNeck.transform.localPosition = iBeganPos + neck / 2;
		// Atan2 gives the direction of the body-to-head vector. For example, (1, 1) gives 45
		// degrees.
		birdNeck.transform.localEulerAngles = new Vector3(0f, 0f, Mathf.Atan2(neck.y, neck.x) * Mathf.Rad2Deg);
		// Scaling x by distance over neckLength makes the neck span the gap. A distance of 2 with
		// neckLength 0.5 gives a scale of 4.
		birdNeck.transform.localScale = new Vector3(neck.magnitude / neckLength, 1f, 1f);
	}
}
