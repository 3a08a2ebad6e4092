/*
 * Runs the office stage. Start adds a hidden tap-to-start button and plays a paused-game intro in
 * which Joe and a worker draw themselves. When a drawing finishes, the boss appears and the button
 * returns. A tap starts the workers' and planes' animations and the boss countdown. On a dramatic
 * kill one worker reacts, the others cry a second later with one of them paying coins, and the
 * planes play again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StageOfficeScript : StageScript {

	public StageObjectLWFScript[] workers;

	public StageObjectLWFScript planeSender, planeReceiver; 
	
	public GameObject introJoePrefab, introWorkerPrefab;
	
	public GameObject tapToStartButtonPrefab;

	public AudioClip[] introSoundClips;
	
	/// <summary>
	/// Bursts while an intro character's drawing is on its active frames.
	/// </summary>
	public ParticleSystem introParticle;

	private GameObject tapToStartButtonGO;
	
	/// <summary>
	/// For each worker this counts 0, 1, 2, 3, then back to 0 as its animations complete; workers
	/// not yet listed read as 0.
	/// </summary>
	protected Dictionary<StageObjectLWFScript, int> repeatAnimationCount = new Dictionary<StageObjectLWFScript, int>();
	
	protected StageObjectLWFScript introJoe, introWorker;
	
	protected override void Awake()
	{
		base.Awake();
	}
	
	protected override void Start () {
		base.Start();
		
		tapToStartButtonGO = (GameObject)Instantiate(tapToStartButtonPrefab);
		tapToStartButtonGO.transform.parent = HUD.instance.transform;
		
		tk2dButton tapToStartTk2dButton = tapToStartButtonGO.GetComponent<tk2dButton>();
		
		tapToStartTk2dButton.OnClick += TapToStartButtonHandler;
		foreach (StageObjectLWFScript worker in workers)
			worker.RegisterAnimationCompleteDelegate(AnimationCompleteHandler);
		
		StartCoroutine(PlayIntroAnimation());
		WeaponManager.BossDeathDelegate += BossDeathHandler;
	}
	
	protected IEnumerator PlayIntroAnimation()
	{
		GameModel.PauseGame();
		
		tapToStartButtonGO.SetActive(false);
		
		yield return new WaitForSeconds(1);
		
		GameObject joeGO = Instantiate(introJoePrefab) as GameObject;
		GameObject workerGO = Instantiate(introWorkerPrefab) as GameObject;
		
		StageObjectLWFSprite joeLWF = joeGO.GetComponentInChildren<StageObjectLWFSprite>();
		StageObjectLWFSprite workerLWF = workerGO.GetComponentInChildren<StageObjectLWFSprite>();
		introJoe = joeGO.GetComponent<StageObjectLWFScript>();
		introWorker = workerGO.GetComponent<StageObjectLWFScript>();
		
		// Play joe's animation
		joeLWF.RegisterAnimationCompleteDelegate(IntroAnimationCompleteHandler);
		introJoe.PlayAnimation(StageObjectLWFSprite.Animations.INTRO_DRAW);
		joeLWF.RegisterObjectActiveDelegate(PlayIntroParticle);
		//Play Sound
		AudioClip introMusic = introSoundClips[Random.Range(0, introSoundClips.Length)];
		SoundManager.PlaySound(introMusic, gameObject, true);
		
		// The worker's drawing starts halfway through the randomly chosen clip, e.g. 3 s into a 6
		// s clip.
		yield return new WaitForSeconds(introMusic.length/2f);
		
		// Play Worker's Animation
		workerLWF.RegisterAnimationCompleteDelegate(IntroAnimationCompleteHandler);
		introWorker.PlayAnimation(StageObjectLWFSprite.Animations.INTRO_DRAW);
		workerLWF.RegisterObjectActiveDelegate(PlayIntroParticle);
		
		// Resume the game
		GameModel.PauseGame(false);
	}
	
	private void TapToStartButtonHandler(tk2dButton iButton)
	{
		tapToStartButtonGO.SetActive(false);
		
		foreach (StageObjectLWFScript worker in workers){
			worker.PlayAnimation();
		}
		
		planeSender.PlayAnimation();
		planeReceiver.PlayAnimation();
		
		// Started by name, so the same name can stop it.
		StartCoroutine("BossCountDown");
	}
	
	protected void IntroAnimationCompleteHandler(GameObject gameObject, StageObjectLWFSprite.Animations currentAnimation)
	{
		// Either intro object finishing INTRO_DRAW ends the intro and destroys both.
		if((this.introJoe.gameObject == gameObject || this.introWorker.gameObject == gameObject) && currentAnimation == StageObjectLWFSprite.Animations.INTRO_DRAW)
		{
			Debug.Log("IntroAnimationCompleteHandler");

			BossHandler.instance.ReviveBoss();
			GameObject joeGO = BossScript.GetBossObject().gameObject;
			// The boss's x and y scale start at 0 and spring to STAGE_JOE_SIZE over one second.
			joeGO.transform.localScale = new Vector3(0, 0, joeGO.transform.localScale.z);

			iTween.ScaleTo(joeGO, iTween.Hash("x", STAGE_JOE_SIZE, "y", STAGE_JOE_SIZE, "easetype", iTween.EaseType.spring, "time", 1));

			tapToStartButtonGO.SetActive(true);

			Destroy(introJoe.gameObject);
			Destroy(introWorker.gameObject);
		}
	}
	
	private const float STAGE_JOE_SIZE = 1f;
	
	private void PlayIntroParticle(GameObject iGameObject, bool iIsActive)
	{
		if (iIsActive)
			introParticle.Play();
	}
	
	/// <summary>
	/// The worker carrying the reward pays the coins on the ground once, when its crying reaches its active frames.
	/// </summary>
	private void GiveWorkerReward(GameObject iGameObject, bool iIsActive)
	{
		if (iIsActive)
		{
			iGameObject.GetComponent<StageObjectLWFScript>().UnregisterObjectActiveDelegate(GiveWorkerReward);
			GameModel.instance.playerModel.AddCoins(GameModel.instance.serverVars.defaultCoinsOnGround, IncomeType.STAGE_DROP_PICKED_UP);
		}
	}
	
	protected void BossDeathHandler(bool iIsDramaticKill, WeaponID iWeaponID, BodyPart iBodyPart, bool iHadCrown)
	{
		if(!iIsDramaticKill)
		{
			return;
		}
		
		int numberOfWorkers = workers.Length;
		// Range with integer bounds gives a valid index from 0 to Length - 1.
		int winningWorkerIndex = Random.Range(0, numberOfWorkers);
		StageObjectLWFScript winningWorker = workers[winningWorkerIndex];

		// If boss dies due to collide into the office, 
		// force the worker with less animations to play the reaction animation
		if(iWeaponID == WeaponID.Projectile)
		{
			int min = int.MaxValue;
			int minWorkerIndex = -1;
			for(int index = 0; index < numberOfWorkers; index++){
				int animCount;
				// TryGetValue leaves animCount at 0 for workers not yet in the dictionary.
				repeatAnimationCount.TryGetValue(workers[index], out animCount);
				// The strict comparison keeps the lowest index on ties; e.g. counts {2, 0, 0} pick
				// index 1.
				if(min > animCount)
				{
					min = animCount;
					minWorkerIndex = index;
				}
			}
			winningWorkerIndex = minWorkerIndex;
			winningWorker = workers[minWorkerIndex];
		}

		PlayBossDeathReaction(winningWorker, StageObjectLWFSprite.Animations.LFT_STAND2CAUTION);

	}
	
	
	protected void AnimationCompleteHandler(GameObject gameObject, StageObjectLWFSprite.Animations currentAnimation)
	{
		foreach (StageObjectLWFScript worker in workers){
			if (gameObject == worker.gameObject){
				if(!repeatAnimationCount.ContainsKey(worker))
				{
					repeatAnimationCount[worker] = 0;
					
					worker.PlayAnimation();
					return;
				}
				
				
				// Both branches replay the default animation and differ only in the count, which
				// climbs to 3 and then resets to 0.
				if(repeatAnimationCount[worker] < 3)
				{
					repeatAnimationCount[worker] = repeatAnimationCount[worker] + 1;
					
					worker.PlayAnimation();
				}
				else
				{
					// reset the repeat animation count
					repeatAnimationCount[worker] = 0;
					worker.PlayAnimation();
				}
				return;
			}
		}
	}
	
	protected void PlayBossDeathReaction(StageObjectLWFScript worker, StageObjectLWFSprite.Animations reactionAnimation)
	{
		StageObjectLWFScript[] otherWorkers = System.Array.FindAll(workers, theWorker => theWorker != worker);
		
		// Stop worker's repeatAnimation and play reaction;
		worker.lwfSprite.RegisterAnimationCompleteDelegate(null);
		worker.PlayAnimation(reactionAnimation);
		worker.lwfSprite.defaultAnimation = StageObjectLWFSprite.Animations.LFT_STAND2WAIT00;
		
		// Play the rest worker's reaction
		StageObjectLWFSprite workerLWF = worker.GetComponentInChildren<StageObjectLWFSprite>();
		
		OfficeObjectLWFSprite officeLWFSprite = workerLWF as OfficeObjectLWFSprite;
		
		if(officeLWFSprite != null)
		{
			// The winner's texture name picks who pays the reward: otherWorkers[0] for
			// office_worker_lwf_2, otherwise otherWorkers[1], which needs at least three workers.
			if(officeLWFSprite.LWFObject.name.Equals("office_worker_lwf_2"))
			{
				otherWorkers[0].lwfSprite.RegisterObjectActiveDelegate(GiveWorkerReward);
			}
			else
			{
				otherWorkers[1].lwfSprite.RegisterObjectActiveDelegate(GiveWorkerReward);
			}
		}
		
		StartCoroutine(PlayOtherWorkerReaction( otherWorkers));
	}
	
	private IEnumerator PlayOtherWorkerReaction(StageObjectLWFScript[] otherWorkers)
	{
		yield return new WaitForSeconds(1); // wait for 1 second before playing the reaction
		
		foreach (StageObjectLWFScript otherWorker in otherWorkers)
		{
			otherWorker.lwfSprite.RegisterAnimationCompleteDelegate(null);
			// Each other worker plays its stand-to-cry animation, and crying becomes its sprite's
			// default.
			otherWorker.PlayAnimation(StageObjectLWFSprite.Animations.LFT_THREATEN_STAND2CRY);
			otherWorker.lwfSprite.defaultAnimation = StageObjectLWFSprite.Animations.LFT_THREATEN_CRY;
		}

		yield return new WaitForSeconds(0.5f);
		
		// Play the plane receiving and sending animation
		
		planeSender.PlayAnimation();
		planeReceiver.PlayAnimation();
	}
	
	protected void OnDestroy()
	{
		WeaponManager.BossDeathDelegate -= BossDeathHandler;
		Destroy(tapToStartButtonGO);
		// A stage left while its intro holds the game paused gives the game back.
		GameModel.PauseGame(false);
	}
}
