using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The boss in play: takes the weapons' damage on its body parts, shows it in clothes, wounds and
/// expressions, and dies once its HP reach zero, which pays the player through the boss death
/// delegate and the player model.
/// </summary>
public class BossScript : MonoBehaviour
{
	/// <summary>
	/// Damage levels a body part passes through; each takes an equal share of hpMax.
	/// </summary>
	const int MAX_DAMAGE_LEVEL = 3;

	/// <summary>
	/// Seconds the face shows Ouch after a hit: its start clip and one pass of its loop, 23 frames
	/// of the head's LWF at 30 a second.
	/// </summary>
	const float HIT_TIME = 23 / 30f;

	public static Vector3 HEAD_POS;

	private static BossScript currentBoss;

	public float hpMax = 100;
	public float coinsPerKill;
	public float xpPerKill;
	public bool hasCrown;
	public bool isDead;
	public bool isRampaging;
	public bool headBeingHit;
	public BossState curState = BossState.idle;
	public GameObject bossObject;
	public GameObject HeadObject;
	public Collider bossHighestCollider;
	public float healthBarFill;
	public BubbleScript talkBubble;
	public float talkTime = 3;
	private Timing.Timer talkTimer;
	private Timing.Timer hitTimer;

	private float mHP;
	public float hp
	{
		get { return mHP; }
		private set { mHP = value; }
	}

	private BodyPart[] bodyParts;
	private BodyPartHead head;
	private Dictionary<BodyPartType, float> bodyPartDamage = new Dictionary<BodyPartType, float>();
	private WeaponID lastWeaponID;
	private BodyPart lastBodyPart;
	private bool lastHitWasDramatic;

	void Awake()
	{
		currentBoss = this;
		if ( bossObject == null )
			bossObject = gameObject;
		bodyParts = GetComponentsInChildren<BodyPart>();
		head = GetComponentInChildren<BodyPartHead>();
		hp = hpMax;
		healthBarFill = 1;
	}

	void Update()
	{
		if ( HeadObject != null )
			HEAD_POS = HeadObject.transform.position;
	}

	void Start()
	{
		curState = BossState.standing;
		PlayExpression(BossExpression.Normal);
		Talk("SPAWN");
	}

	void OnDestroy()
	{
		if ( currentBoss == this )
			currentBoss = null;
		if ( talkBubble != null )
			Destroy(talkBubble.gameObject);
	}

	/// <summary>
	/// Says one of its lines for that moment in the talk bubble for talkTime seconds, unless the
	/// player turned the bubble off.
	/// </summary>
	public void Talk(string iKey)
	{
		if ( talkBubble == null || !GameModel.bossTalkBubbleIsOn )
			return;
		talkBubble.SetText(GameModel.instance.bossModel.GetBossText(iKey));
		talkBubble.FadeInText();
		if ( talkTimer != null )
			talkTimer.Cancel();
		talkTimer = Timing.instance.AddTimer(talkTime, () => { if ( talkBubble != null ) talkBubble.FadeOutText(); });
	}

	/// <summary>
	/// The boss in play, or null when there is none.
	/// </summary>
	public static BossScript GetBossObject()
	{
		return currentBoss;
	}

	public static bool IsCollideWithBoss(Collider iCollider)
	{
		BodyPart bodyPart = iCollider.GetComponent<BodyPart>();
		return bodyPart != null && bodyPart.bossScript != null && bodyPart.bossScript == currentBoss;
	}

	public static void AddForceToBoss(Vector3 iDirection, float iForce)
	{
		if ( currentBoss != null && currentBoss.rigidbody != null )
			currentBoss.rigidbody.AddForce(iDirection * iForce, ForceMode.Impulse);
	}

	public bool IsNull()
	{
		return bossObject == null;
	}

	public void PushBoss(Vector3 iVelocity)
	{
		if ( rigidbody != null )
			rigidbody.velocity += iVelocity;
	}

	/// <summary>
	/// A shock: the boss is pushed by it and stays dazzled for that long, without losing HP.
	/// </summary>
	public void Flinch(float iTime, Vector3 iPosition, Vector3 iVelocity)
	{
		if ( isDead )
			return;
		curState = BossState.hit;
		PlayExpression(BossExpression.Dazzled);
		PushBoss(iVelocity);
		Timing.instance.AddTimer(iTime, () => { if ( this != null && !isDead ) { curState = BossState.standing; PlayExpression(BossExpression.Normal); } });
	}

	/// <summary>
	/// The boss shows that expression through its tween's phases (in, hold, out, delay, back), then
	/// its normal face.
	/// </summary>
	public void playBossAnimationTween(BossExpression iExpression, float iIn, float iHold, float iOut, float iDelay, float iBack)
	{
		if ( isDead )
			return;
		PlayExpression(iExpression);
		Timing.instance.AddTimer(iIn + iHold + iOut + iDelay + iBack, () => { if ( this != null && !isDead ) PlayExpression(BossExpression.Normal); });
	}

	public Collider GetHighestColliderFromInstanceID(int iInstanceID)
	{
		return bossHighestCollider;
	}

	public void setMutilationWound(GameObject iBodyPartGO, WoundID iWoundID, float iDur)
	{
		BodyPart bodyPart = iBodyPartGO.GetComponent<BodyPart>();
		if ( bodyPart != null )
			bodyPart.ApplyWound(iWoundID, iDur);
	}

	/// <summary>
	/// Sets the HP and how full the health bar shows.
	/// </summary>
	public void SetHealthBar(float iHP, float iFill)
	{
		hp = iHP;
		healthBarFill = iFill;
	}

	/// <summary>
	/// How damaged a body part looks, 0 when unhurt, up to MAX_DAMAGE_LEVEL.
	/// </summary>
	public int BodyDamageLevel(BodyPartType iBodyPartType)
	{
		float damage;
		if ( !bodyPartDamage.TryGetValue(iBodyPartType, out damage) )
			return 0;
		return Mathf.Min(MAX_DAMAGE_LEVEL, (int)(damage * MAX_DAMAGE_LEVEL / hpMax));
	}

	/// <summary>
	/// A weapon's damage on one body part: lowers the HP, moves the part's clothes and wounds to its
	/// damage level, leaves the weapon's wound and shows the pain on the face; at zero HP the boss dies.
	/// </summary>
	public void DamageBoss(float iDamage, BodyPart iBodyPart, WeaponID iWeaponID, WoundID iWoundID)
	{
		if ( isDead )
			return;

		curState = BossState.hit;
		lastWeaponID = iWeaponID;
		lastBodyPart = iBodyPart;
		lastHitWasDramatic = iDamage >= hpMax / 4;

		int oldLevel = BodyDamageLevel(iBodyPart.bodyPartType);
		float damage;
		bodyPartDamage.TryGetValue(iBodyPart.bodyPartType, out damage);
		bodyPartDamage[iBodyPart.bodyPartType] = damage + iDamage;
		int level = BodyDamageLevel(iBodyPart.bodyPartType);
		if ( level != oldLevel )
		{
			iBodyPart.SetWoundSequence(level - 1);
			if ( BossHandler.instance != null && BossHandler.instance.bossCustomizationProfile != null )
				iBodyPart.SetShoes(BossHandler.instance.bossCustomizationProfile.shoeID);
		}
		iBodyPart.ApplyWound(iWoundID);
		headBeingHit = iBodyPart.bodyPartType == BodyPartType.HEAD;

		float newHP = Mathf.Max(0, hp - iDamage);
		SetHealthBar(newHP, newHP / hpMax);
		if ( hp <= 0 )
			BossHandler.instance.SetBossToDead();
		else
		{
			PlayExpression(BossExpression.Ouch);
			if ( hitTimer != null )
				hitTimer.Cancel();
			hitTimer = Timing.instance.AddTimer(HIT_TIME, () => { if ( this != null && !isDead ) { curState = BossState.standing; PlayExpression(BossExpression.Normal); } });
			Talk("HIT");
		}
	}

	/// <summary>
	/// The boss dies once: the death delegate tells the game by which weapon, on which part and
	/// whether it wore the crown, and the player is paid for the kill.
	/// </summary>
	public void BossDie()
	{
		if ( isDead )
			return;

		isDead = true;
		curState = BossState.dead;
		SetHealthBar(0, 0);
		PlayExpression(BossExpression.Dead);

		PlayerModel playerModel = GameModel.instance.playerModel;
		playerModel.AddCoinsViaWeapon(coinsPerKill);
		playerModel.AddXP(xpPerKill);

		if ( WeaponManager.BossDeathDelegate != null )
			WeaponManager.BossDeathDelegate(lastHitWasDramatic, lastWeaponID, lastBodyPart, hasCrown);
	}

	public void PlayExpression(BossExpression iExpression)
	{
		if ( head != null && head.bossBodyPartHeadLWF != null )
			head.bossBodyPartHeadLWF.PlayExpression(iExpression);
	}

	/// <summary>
	/// Dresses every body part from a profile.
	/// </summary>
	public void LoadCustomization(BossCustomizationProfile iProfile)
	{
		foreach ( BodyPart bodyPart in bodyParts )
		{
			bodyPart.SetBase(iProfile.bossBaseID);
			bodyPart.SetClothes(iProfile.clothingID);
			bodyPart.SetShoes(iProfile.shoeID);
		}
		if ( head == null )
			return;
		head.SetBeardCustomization(iProfile.beardID);
		head.SetEyeCustomization(iProfile.eyeID);
		head.SetEyeBrowCustomization(iProfile.eyeID);
		head.SetHairCustomization(iProfile.hairID);
		head.SetMouthCustomization(iProfile.mouthID);
		head.SetNoseCustomization(iProfile.noseID);
		head.SetHatCustomization(iProfile.hatID);
		head.SetGlassesCustomization(iProfile.glassesID);
	}
}
