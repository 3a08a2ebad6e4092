/*
 * Russia stage. A boss kill crossfades the music to the bear tune, plays the big bear's dance with
 * the tune twice, loops the small bear's pose and fades snow in. Update then sends the small bear
 * walking once it reaches its pose, and it counts the snow down and fades it out. The big bear is
 * destroyed when its dance ends, and later kills skip it.
 */
using UnityEngine;
using System.Collections;

public class StageRussiaScript : StageScript 
{
	public AudioClip bearTetrisSound;
	private AudioSource bearAudioSource;

	public StageObjectLWFScript lwfBear;
	private bool isBearAnimating;
	
	public StageObjectLWFScript lwfSmallBear;
	private bool isSmallBearAnimating, isSmallBearLeft;
	private float SMALL_BEAR_TIME;
	private float smallBearTimer;
	
	private float SNOW_AMOUNT, SNOW_ON_TIME;
	public ParticleSystem snowPS;
	private float snowOnTimer;
	private bool snowOn;

	protected override void Awake()
	{
		base.Awake();
	}
	// Use this for initialization
	protected override void Start() 
	{
		base.Start();
		WeaponManager.BossDeathDelegate += BossDeathHandler;
		lwfBear.lwfSprite.RegisterAnimationCompleteDelegate(BearAnimationCompleteHandler);
		
		lwfSmallBear.lwfSprite.RegisterAnimationCompleteDelegate(SmallBearAnimationCompleteHandler);
		Debug.Log("StageRussiaScript ID: "+GetInstanceID());
		StartCoroutine("BossCountDown");

		// The audio source only exists after Start, and the bear coroutines play through it.
		bearAudioSource = gameObject.AddComponent<AudioSource>();
	}
	
	protected IEnumerator FadeInSnow()
	{
		for(float time = 0; time < SNOW_ON_TIME; time += Time.deltaTime)
		{
			// Emission rises linearly from 0 to SNOW_AMOUNT over SNOW_ON_TIME seconds, e.g. half
			// of SNOW_AMOUNT at the halfway point.
			snowPS.emissionRate = Mathf.Lerp(0, SNOW_AMOUNT, time/SNOW_ON_TIME);
			yield return null;
		}
		yield break;
	}
	
	protected IEnumerator FadeOutSnow()
	{
		for(float time = 0; time < SNOW_ON_TIME; time += Time.deltaTime)
		{
			snowPS.emissionRate = Mathf.Lerp(SNOW_AMOUNT, 0, time/SNOW_ON_TIME);
			yield return null;
		}
		yield break;
	}
	
	
	protected override void Update()
	{
		base.Update();
		if(isBearAnimating)
		{
			// While the big bear dances, reaching pose 4 switches the small bear to pose 2,
			// non-looping, and starts its walk.
			if(lwfSmallBear.lwfSprite.currentAnimation == StageObjectLWFSprite.Animations.RUS_BEAR_AURORAPOSE4)
			{
				isSmallBearAnimating = true;
				lwfSmallBear.PlayAnimation(StageObjectLWFSprite.Animations.RUS_BEAR_AURORAPOSE2, false);
			}
		}
		
		if(isSmallBearAnimating)
		{
			if(this.isSmallBearLeft)
			{
				// Moves 19 / SMALL_BEAR_TIME units per second, so the walk covers 19 units in
				// SMALL_BEAR_TIME seconds; e.g. 4 s gives 4.75 units per second.
				lwfSmallBear.transform.position -= new Vector3(Time.deltaTime*(19/SMALL_BEAR_TIME), 0, 0);
				smallBearTimer += Time.deltaTime;
				if(smallBearTimer > SMALL_BEAR_TIME)
				{
					isSmallBearAnimating = false;
					lwfSmallBear.PlayAnimation(StageObjectLWFSprite.Animations.NONE);
				}
			}
			else
			{
				lwfSmallBear.transform.position += new Vector3(Time.deltaTime*(19/SMALL_BEAR_TIME), 0, 0);
				smallBearTimer += Time.deltaTime;
				if(smallBearTimer > SMALL_BEAR_TIME)
				{
					isSmallBearAnimating = false;
					lwfSmallBear.PlayAnimation(StageObjectLWFSprite.Animations.NONE);
				}
			}
		}
		
		if(snowOn)
		{
			snowOnTimer -= Time.deltaTime;
			if(snowOnTimer <= 0)
			{
				// The snow holds for SNOW_ON_TIME seconds after the fade-in starts, then fades out
				// over the same span.
				StartCoroutine(FadeOutSnow());
				snowOn = false;
			}
		}
		else
		{
			// While no snow falls, the small bear is stopped every frame, which also makes its
			// stage objects clickable again.
			lwfSmallBear.StopAnimation();
		}
	}
	
	
	protected IEnumerator PlayBearAnimation(float iDuration)
	{
		bearAudioSource.clip = bearTetrisSound;
		
		// The clip plays twice, the second one-shot once the first has run for iDuration.
		for(int loopCount = 0; loopCount < 2; loopCount++)
		{
			bearAudioSource.PlayOneShot(bearTetrisSound);
			yield return new WaitForSeconds(iDuration);
		}
		
		bearAudioSource.Stop();
	}
	
	protected IEnumerator FadeMusic()
	{
		// Time counts down from the clip length, so the volume climbs from 0 toward 1; e.g. a 10 s
		// clip with 7.5 s left gives 0.25. It reads the clip that PlayBearAnimation assigns.
		for(float time = bearAudioSource.clip.length; time > 0; time -= Time.deltaTime)
		{
			bearAudioSource.volume = (bearTetrisSound.length - time)/bearTetrisSound.length;
			yield return null;
		}
		
		bearAudioSource.Stop();
	}
	
	protected void BearAnimationCompleteHandler(GameObject gameObject, StageObjectLWFSprite.Animations currentAnimation)
	{
		if(lwfBear.gameObject == gameObject && currentAnimation == StageObjectLWFSprite.Animations.RUS_BEAR_TETORIS)
		{
			isBearAnimating = false;
			// Once destroyed, lwfBear compares equal to null under Unity's object equality, so
			// BossDeathHandler skips it on later kills.
			Destroy(lwfBear.gameObject);
		}
	}
	
	protected void SmallBearAnimationCompleteHandler(GameObject gameObject, StageObjectLWFSprite.Animations currentAnimation)
	{
		// Random.value is in [0,1], and values of 0.5 or more pick the left direction.
		if(lwfSmallBear.gameObject == gameObject)
		{
			float random = Random.value;
			if(random >= 0.5f)
			{
				isSmallBearLeft = true;
			}
		}
	}
	
	protected void BossDeathHandler(bool iIsDramaticKill, WeaponID iWeaponID, BodyPart iBodyPart, bool iHadCrown)
	{
		SoundManager.instance.CrossFade2BGM(bearTetrisSound, 0);
		
		isBearAnimating = true;
		// the show: the big bear dances to its tune, the small bear strikes its pose, the snow falls
		if (lwfBear != null)
		{
			lwfBear.PlayAnimation(StageObjectLWFSprite.Animations.RUS_BEAR_TETORIS);
			StartCoroutine(PlayBearAnimation(bearTetrisSound.length));
		}
		// The pose loops until Update sees it and switches to the non-looping pose.
		lwfSmallBear.PlayAnimation(StageObjectLWFSprite.Animations.RUS_BEAR_AURORAPOSE4, true);
		snowOn = true;
		snowOnTimer = SNOW_ON_TIME;
		StartCoroutine(FadeInSnow());
	}
	
	
	
	protected void OnDestroy()
	{
		WeaponManager.BossDeathDelegate -= BossDeathHandler;
	}
}
