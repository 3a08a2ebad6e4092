/*
 * Tests each stage's own behaviour: buying a stage and waiting out its arrival timer, the office
 * intro and the workers' reactions to a kill, the aquarium's fish, shark and water, the Russian
 * bear show and snow, Tibet's birds, fish and monk, the secret stage's highlight and the office
 * window lights, touches on workers, drops after a kill and dragging the chair. Tests start with a
 * new game or a first launch and move time on with engine steps, or by shifting the player's
 * device time offset. KillTheBoss is shared with StageSwitchTests.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class StageTests
{
	const string PAGE = "HUD/MainMenu/StagesPage/";
	const string OFFICE = "StageHandler(Clone)/LEVEL_1(Clone)/Stage/";

	/// <summary>
	/// The device's clock moves on by that many seconds.
	/// </summary>
	static void TimePasses(double iSeconds)
	{
		PlayerInfo info = GameStart.player.playerInfo;
		// Shifting the device time offset moves timers on without waiting, as the arrival timer
		// shows below: 60 seconds turn a one-hour wait into 00:59:00.
		info.UpdateDeviceTimeOffset(info.deviceTimeOffset + TimeSpan.FromSeconds(iSeconds));
		// The step gives the game time to act on the new offset before the caller checks the
		// result.
		Engine.Step(1.5f);
	}

	[Fact]
	public void AStageIsBoughtArrivesOnATimerThatSurvivesARestartAndIsSelectedFromItsTile()
	{
		GameStart.NewGame();
		Assert.NotNull(GameObject.Find("StageHandler(Clone)/LEVEL_1(Clone)"));
		GameStart.Press("HUD/OpenMenuButton");
		GameStart.Press("HUD/MainMenu/StagesTab");
		StageInfo aquarium = GameModel.instance.stageModel.GetStageInfo(StageID.AQUARIUM);
		Assert.Equal("Aquarium", GameStart.TextAt(PAGE + "AQUARIUM/Name"));
		Assert.Equal("5000", GameStart.TextAt(PAGE + "AQUARIUM/Buy/Price"));
		// The office is already owned, so its tile shows no price.
		Assert.Null(GameStart.TextAt(PAGE + "LEVEL_1/Buy/Price"));

		// a locked stage pressed is not selected; too few coins buy nothing
		WeaponShopTests.Tap(PAGE + "AQUARIUM");
		// Still the office after the tap on the locked tile.
		Assert.NotNull(GameObject.Find("StageHandler(Clone)/LEVEL_1(Clone)"));
		WeaponShopTests.Tap(PAGE + "AQUARIUM/Buy");
		Assert.Equal(StageState.LOCKED, aquarium.stageState);

		// The balance is read after adding the 6000 coins, so only the 5000 price is taken off
		// whatever was there before.
		GameStart.player.AddCoins(6000, IncomeType.STAGE_DROP_PICKED_UP);
		float coins = GameStart.player.playerInfo.coins;
		WeaponShopTests.Tap(PAGE + "AQUARIUM/Buy");
		Assert.Equal(coins - 5000, GameStart.player.playerInfo.coins);
		Assert.Equal(StageState.UNDER_CONSTRUCTION, aquarium.stageState);
		Assert.Null(GameStart.TextAt(PAGE + "AQUARIUM/Buy/Price"));
		// One hour of construction minus the minute just passed reads 00:59:00.
		TimePasses(60);
		Assert.Equal("00:59:00", GameStart.TextAt(PAGE + "AQUARIUM/ArrivalTimer"));

		// The construction state is reloaded by the restart, and a further 3600 seconds unlocks
		// the stage.
		GameStart.Restart();
		aquarium = GameModel.instance.stageModel.GetStageInfo(StageID.AQUARIUM);
		Assert.Equal(StageState.UNDER_CONSTRUCTION, aquarium.stageState);
		TimePasses(3600);
		Assert.Equal(StageState.UNLOCKED, aquarium.stageState);
		GameStart.Press("HUD/OpenMenuButton");
		GameStart.Press("HUD/MainMenu/StagesTab");
		// An unlocked stage shows no arrival timer.
		Assert.Null(GameStart.TextAt(PAGE + "AQUARIUM/ArrivalTimer"));

		// the open stage pressed replaces the office, tells the listeners and is kept
		List<StageID> changes = new List<StageID>();
		// Records each stage change in order; exactly one change, to the aquarium, is expected.
		StageHandler.stageChangedDelegate += changes.Add;
		WeaponShopTests.Tap(PAGE + "AQUARIUM");
		Assert.Equal(new[] { StageID.AQUARIUM }, changes);
		Assert.Null(GameObject.Find("StageHandler(Clone)/LEVEL_1(Clone)"));
		Assert.NotNull(GameObject.Find("StageHandler(Clone)/AQUARIUM(Clone)"));
		// The selected stage is reloaded by the restart.
		GameStart.Restart();
		Assert.NotNull(GameObject.Find("StageHandler(Clone)/AQUARIUM(Clone)"));
	}

	/// <summary>
	/// Finds the object at the path and returns the first stage sprite on it or on its children.
	/// </summary>
	static StageObjectLWFSprite Sprite(string iPath)
	{
		return GameObject.Find(iPath).GetComponentInChildren<StageObjectLWFSprite>();
	}

	[Fact]
	public void TheOfficeIntroShowsTapToStartAndADramaticKillMakesTheWorkersReactAndOnePay()
	{
		// A first launch followed by a restart opens paused in the office intro.
		GameStart.FirstLaunch();
		GameStart.Restart();
		Assert.True(GameModel.isPaused);
		// At 1.2 seconds the intro figure plays its draw animation and no tap-to-start button
		// exists yet; five seconds later the game runs and the figure is gone.
		Engine.Step(1.2f);
		Assert.Equal(StageObjectLWFSprite.Animations.INTRO_DRAW, Sprite("IntroJoe(Clone)").currentAnimation);
		Assert.Null(GameObject.Find("HUD/TapToStartButton(Clone)"));
		Engine.Step(5f);
		Assert.False(GameModel.isPaused);
		Assert.Null(GameObject.Find("IntroJoe(Clone)"));
		Assert.Equal(1f, BossScript.GetBossObject().transform.localScale.x); // the boss springs to its size

		GameStart.Press("HUD/TapToStartButton(Clone)");
		Assert.Null(GameObject.Find("HUD/TapToStartButton(Clone)"));
		// After the tap the three workers start in Anim0 and the plane sender is playing.
		StageObjectLWFSprite[] workers = { Sprite(OFFICE + "Worker1"), Sprite(OFFICE + "Worker2"), Sprite(OFFICE + "Worker3") };
		Assert.All(workers, worker => Assert.Equal(StageObjectLWFSprite.Animations.Anim0, worker.currentAnimation));
		Assert.True(Sprite(OFFICE + "PlaneSender").isPlaying);
		Engine.Step(2f);
		Assert.All(workers, worker => Assert.True(worker.isPlaying)); // the idle loop replays

		float coins = GameStart.player.playerInfo.coins;
		// killCoins is what the kill itself paid, so the ground coins can be checked on their own
		// below.
		KillTheBoss();
		float killCoins = GameStart.player.playerInfo.coins - coins;
		// The worker found in the caution animation right after the kill is followed; 1.1 seconds
		// later it waits while the others start crying.
		StageObjectLWFSprite reacting = System.Array.Find(workers, worker => worker.currentAnimation == StageObjectLWFSprite.Animations.LFT_STAND2CAUTION);
		Assert.NotNull(reacting);
		Engine.Step(1.1f);
		Assert.Equal(StageObjectLWFSprite.Animations.LFT_STAND2WAIT00, reacting.currentAnimation);
		Assert.All(System.Array.FindAll(workers, worker => worker != reacting),
			worker => Assert.Equal(StageObjectLWFSprite.Animations.LFT_THREATEN_STAND2CRY, worker.currentAnimation));
		Engine.Step(1f);
		// One more second pays defaultCoinsOnGround on top of the kill's own coins.
		Assert.Equal(coins + killCoins + GameModel.instance.serverVars.defaultCoinsOnGround, GameStart.player.playerInfo.coins);
	}

	[Fact]
	public void AquariumFishSwimInAndOutTheSharkCrossesAndTheWaterSlowsAndRocksBodies()
	{
		GameStart.NewGame();
		// Preloads the aquarium in place of the office; half a second later one of the two fish
		// has left the origin and swims fast at full opacity.
		StageHandler.instance.InitStagePreload(StageID.AQUARIUM);
		Engine.Step(0.5f);
		const string STAGE = "StageHandler(Clone)/AQUARIUM(Clone)/Stage/";
		GameObject[] fish = { GameObject.Find(STAGE + "Fish1"), GameObject.Find(STAGE + "Fish2") };
		GameObject swimming = System.Array.Find(fish, one => one.transform.position != Vector3.zero);
		Assert.NotNull(swimming);
		Assert.True(swimming.animation.IsPlaying("SwimFast"));
		Renderer fishRenderer = swimming.GetComponentInChildren<Renderer>();
		Assert.Equal(1f, fishRenderer.material.color.a);
		Engine.Step(4.7f); // the fish's lifetime is over
		Assert.True(fishRenderer.material.color.a < 0.9f);

		GameObject shark = GameObject.Find(STAGE + "Shark");
		// Within 25 more seconds the shark has moved away from the origin.
		Engine.Step(25f);
		Assert.NotEqual(Vector3.zero, shark.transform.position);

		BossScript boss = BossScript.GetBossObject();
		// Moving the boss to y = -5 puts it in the water, whose script then lists the boss's
		// rigidbody and sets its drag to 3.
		BossHandler.instance.MoveBossTo(boss, new Vector3(0, -5, 0));
		Engine.Step(0.1f);
		AquariumWaterPhysicsScript water = GameObject.Find(STAGE + "Water").GetComponent<AquariumWaterPhysicsScript>();
		Assert.Contains(boss.rigidbody, water.rigidBodies);
		Assert.Equal(3f, boss.rigidbody.drag);
	}

	/// <summary>
	/// Deals the boss its full maximum HP in one hit to the first body part found under it, as a
	/// scratch from TennisRacketA; StageSwitchTests uses it too.
	/// </summary>
	internal static void KillTheBoss()
	{
		BossScript boss = BossScript.GetBossObject();
		boss.DamageBoss(boss.hpMax, boss.GetComponentInChildren<BodyPart>(), WeaponID.TennisRacketA, WoundID.TennisRacketAScratch);
	}

	[Fact]
	public void ABossKillInRussiaStartsTheBearShowToItsTuneAndTheSnow()
	{
		GameStart.NewGame();
		StageHandler.instance.InitStagePreload(StageID.RUSSIA);
		Engine.Frame();
		const string STAGE = "StageHandler(Clone)/RUSSIA(Clone)/Stage/";
		GameObject bear = GameObject.Find(STAGE + "Bear");
		GameObject smallBear = GameObject.Find(STAGE + "SmallBear");
		ParticleSystem snow = GameObject.Find(STAGE + "Snow").GetComponent<ParticleSystem>();

		// a weapon thrown fast into the snow bursts it where it enters
		WeaponTests.Select(WeaponID.Egg);
		// An egg thrown at x = -3, y = -5 at the head's depth lands in the snow and leaves a snow
		// burst one frame later.
		WeaponTests.Tap(new Vector3(-3, -5, WeaponTests.Part("Head").z));
		Engine.Frame();
		Assert.NotNull(GameObject.Find("ImpactSnowBurst(Clone)"));

		KillTheBoss();
		Engine.Step(0.5f);
		Assert.Equal(StageObjectLWFSprite.Animations.RUS_BEAR_TETORIS, bear.GetComponentInChildren<StageObjectLWFSprite>().currentAnimation);
		Assert.Equal(StageObjectLWFSprite.Animations.RUS_BEAR_AURORAPOSE2, smallBear.GetComponentInChildren<StageObjectLWFSprite>().currentAnimation);
		Assert.NotEqual(0f, smallBear.transform.position.x);
		Assert.Equal(5f, snow.emissionRate, 1); // a tenth of the way up its five seconds
		// The bear tune plays on a looping audio source of the sound manager.
		Assert.Contains(SoundManager.instance.GetComponents<AudioSource>(), source => source.clip.name.EndsWith("BearTetris") && source.loop && source.isPlaying);
		Engine.Step(3f);
		// Unity's == reports a destroyed object as null, so this asserts the bear has been
		// destroyed three seconds later.
		Assert.True(bear == null);
		Engine.Step(7f); // five seconds of snow, then five of fading out
		// After five seconds of snow and five of fading, emission is back to zero.
		Assert.Equal(0f, snow.emissionRate, 1);
	}

	[Fact]
	public void InTibetBirdsFlyOffFishSwimAndTheMonkReactsToAKillThenIdles()
	{
		GameStart.NewGame();
		// Fixed seed so the stage's random choices repeat from run to run.
		UnityEngine.Random.seed = 0;
		StageHandler.instance.InitStagePreload(StageID.TIBET);
		Engine.Step(1.5f);
		// After 1.5 seconds some bird is already past x = -50.
		Assert.Contains(UnityEngine.Object.FindObjectsOfType<StageObjectLWFScript>(), bird => bird.name.StartsWith("Bird") && bird.transform.position.x < -50);
		Engine.Step(3f);
		// Three seconds later some fish is more than half a unit away from x = 3 and x = -3.
		Assert.Contains(UnityEngine.Object.FindObjectsOfType<StageObjectLWFScript>(), fish => fish.name.StartsWith("Fish") && Mathf.Abs(Mathf.Abs(fish.transform.position.x) - 3) > 0.5f);

		StageObjectLWFSprite monk = GameObject.Find("StageHandler(Clone)/TIBET(Clone)/Stage/Monk").GetComponentInChildren<StageObjectLWFSprite>();
		KillTheBoss();
		Engine.Frame();
		// The monk plays Anim1 in the frame after a kill and is back in Anim0 1.1 seconds later.
		Assert.Equal(StageObjectLWFSprite.Animations.Anim1, monk.currentAnimation);
		Engine.Step(1.1f);
		Assert.Equal(StageObjectLWFSprite.Animations.Anim0, monk.currentAnimation);
	}

	[Fact]
	public void TheSecretStagesHighlightsRunTheirTracksAndTheOfficeWindowsBlinkTheirPatterns()
	{
		GameStart.NewGame();
		tk2dSprite[] lights = System.Array.ConvertAll(new[] { 0, 1, 2 }, i => GameObject.Find(OFFICE + "WindowLight" + i).GetComponent<tk2dSprite>());
		Engine.Step(0.3f);
		// At 0.3 seconds the three window lights show yellow, white, yellow, and at 1.3 seconds
		// yellow, yellow, white.
		Assert.Equal(new[] { Color.yellow, Color.white, Color.yellow }, System.Array.ConvertAll(lights, light => light.color));
		Engine.Step(1f);
		Assert.Equal(new[] { Color.yellow, Color.yellow, Color.white }, System.Array.ConvertAll(lights, light => light.color));

		StageHandler.instance.InitStagePreload(StageID.SECRET);
		Engine.Frame();
		Transform highlight = GameObject.Find("StageHandler(Clone)/SECRET(Clone)/Highlight1").transform;
		float top = highlight.localPosition.y, bottom = top;
		// Keeps the highest and lowest local y of the highlight over 150 frames; the loop's
		// increment runs one frame after each sample.
		for (int frame = 0; frame < 150; frame++, Engine.Frame())
		{
			top = Mathf.Max(top, highlight.localPosition.y);
			bottom = Mathf.Min(bottom, highlight.localPosition.y);
		}
		Assert.InRange(top, 7.9f, 8f); // it runs its whole track, down and back up, over the frames
		Assert.InRange(bottom, 4.5f, 4.6f);
	}

	[Fact]
	public void ATouchOnAWorkerGoesToItNotToTheWeaponAndItTakesNoClicksWhileLooping()
	{
		GameStart.NewGame();
		StageObjectLWFScript worker = GameObject.Find(OFFICE + "Worker1").GetComponent<StageObjectLWFScript>();
		// A tap on the worker fires no arrow, so the touch went to the worker and not to the
		// weapon.
		WeaponTests.Tap(worker.transform.position);
		Assert.Empty(UnityEngine.Object.FindObjectsOfType<ArrowWeaponScript>());
		// While the looping animation plays the worker takes no clicks; after StopAnimation it
		// takes them again.
		worker.PlayAnimation(StageObjectLWFSprite.Animations.Anim0, true);
		Assert.False(worker.GetComponent<StageObjectScript>().canClick);
		Engine.Step(2f);
		Assert.True(worker.lwfSprite.isPlaying);
		worker.StopAnimation();
		Assert.True(worker.GetComponent<StageObjectScript>().canClick);
	}

	[Fact]
	public void AKillDropsCoinsTakenByATouchDiamondsThatFlyToThePlayerAndAChestThatGivesItsPart()
	{
		GameStart.NewGame();
		WeaponModel weaponModel = GameModel.instance.weaponModel;
		// Drop chance 1 for every weapon part, so the kill drops a chest.
		foreach (WeaponPartInfo part in weaponModel.allWeaponPartInfo.Values)
			part.SetDropChance(1);
		PlayerInfo player = GameStart.player.playerInfo;
		KillTheBoss();
		Engine.Frame();
		float coins = player.coins, diamonds = player.diamonds;
		// The drops are picked out by reward type among the stage's drop items.
		StageDropItemScript[] drops = GameObject.Find("StageHandler(Clone)/LEVEL_1(Clone)").GetComponentsInChildren<StageDropItemScript>();
		StageDropItemScript coinDrop = System.Array.Find(drops, drop => drop.iRewardType == RewardID.COINS);
		StageDropItemScript chest = System.Array.Find(drops, drop => drop.iRewardType == RewardID.WEAPON);
		// Tapping the coin drop pays defaultCoinsOnGround at once, while the diamonds arrive only
		// after 6.5 seconds with no tap.
		WeaponTests.Tap(coinDrop.transform.position);
		Assert.Equal(coins + GameModel.instance.serverVars.defaultCoinsOnGround, player.coins);
		// Compared with == because a destroyed Unity object equals null.
		Assert.True(coinDrop == null);
		Assert.Equal(diamonds, player.diamonds);
		Engine.Step(6.5f);
		Assert.Equal(diamonds + GameModel.instance.serverVars.defaultDiamondsOnGround, player.diamonds);

		WeaponTests.Tap(chest.transform.position);
		// The part item shown after the chest opens is pressed twice, and its part's count rises
		// by one.
		WeaponPartItemScript item = UnityEngine.Object.FindObjectOfType<WeaponPartItemScript>();
		int count = weaponModel.allWeaponPartInfo[item.weaponPartID].count;
		GameStart.Press("WeaponPartItem(Clone)");
		GameStart.Press("WeaponPartItem(Clone)");
		Assert.Equal(count + 1, weaponModel.allWeaponPartInfo[item.weaponPartID].count);
	}

	[Fact]
	public void ADraggedChairFollowsTheFingerOnASpringIsFlickedOnReleaseAndTellsItsListeners()
	{
		GameStart.NewGame();
		GameObject chair = GameObject.Find(OFFICE + "Chair");
		DraggableObject draggable = chair.GetComponent<DraggableObject>();
		List<string> heard = new List<string>();
		// Each delegate appends a word, so the order of the calls can be checked at the end.
		draggable.touchBeganDelegate += () => heard.Add("began");
		draggable.touchDraggedDelegate += () => heard.Add("dragged");
		draggable.touchEndedDelegate += () => heard.Add("ended");
		draggable.draggingObjectDelegate += dragged => heard.Add(dragged ? "held" : "let go");
		Camera camera = Camera.main;
		Vector3 from = chair.transform.position, to = from + new Vector3(-2, 1, 0);
		// A Began touch on the chair attaches a spring joint; a Moved touch 2 units left and 1 up
		// pulls the chair in that direction.
		Input.SetTouches(new Touch { position = camera.WorldToScreenPoint(from), phase = TouchPhase.Began });
		Engine.Frame();
		Assert.True(draggable.isBeingDragged);
		Assert.NotNull(chair.GetComponent<SpringJoint>());
		Input.SetTouches(new Touch { position = camera.WorldToScreenPoint(to), phase = TouchPhase.Moved });
		Engine.Frame();
		Vector3 pulled = chair.rigidbody.velocity;
		Assert.True(pulled.x < 0 && pulled.y > 0);
		// On release the chair moves faster than while held, the joint is removed, and the
		// listeners have heard held, began, dragged, let go, ended in that order.
		Input.SetTouches(new Touch { position = camera.WorldToScreenPoint(to), phase = TouchPhase.Ended });
		Engine.Frame();
		Assert.True(chair.rigidbody.velocity.magnitude > pulled.magnitude);
		Assert.False(draggable.isBeingDragged);
		Assert.Null(chair.GetComponent<SpringJoint>());
		Assert.Equal(new[] { "held", "began", "dragged", "let go", "ended" }, heard);
	}
}
