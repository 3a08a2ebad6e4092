/*
 * Drives the boss directly through BossScript and BossHandler instead of through taps. The tests
 * check wounds, death payouts, the boss's frozen state while the menu is open, its removal and
 * revival, and its talk bubble. Part looks up a named body part on the current boss, so it still
 * works after a revive replaces the boss object.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class BossTests
{
	static BodyPart Part(string iName)
	{
		// Fetches the boss anew on each call, so it finds parts on a revived boss too.
		return BossScript.GetBossObject().transform.Find(iName).GetComponent<BodyPart>();
	}

	[Fact]
	public void HittingTheBossWoundsItAndKillingItPaysThePlayerOnce()
	{
		GameStart.NewGame();
		BossScript boss = BossScript.GetBossObject();
		BodyPart head = Part("Head");
		BossBodyPartLWF headLWF = head.bossBodyPartLWF;
		List<BodyPart> deaths = new List<BodyPart>();
		// Records the part passed with each boss death, to show that exactly one death is
		// reported.
		WeaponManager.BossDeathDelegate += (dramatic, weapon, part, crown) => deaths.Add(part);

		// 40 damage takes the boss from 100 to 60 hp and raises only the head to damage level 1,
		// with wound1 showing the HEAD_1 clip.
		boss.DamageBoss(40, head, WeaponID.TennisRacketA, WoundID.TennisRacketAScratch);
		Assert.Equal(60, boss.hp);
		Assert.Equal(1, boss.BodyDamageLevel(BodyPartType.HEAD));
		Assert.Equal(0, boss.BodyDamageLevel(BodyPartType.BODY));
		Assert.Equal("HEAD_1", headLWF.wound1LWFSprite.movie.currentClip);
		Assert.True(headLWF.wound1Script.renderer.enabled);
		Assert.Equal(WoundID.TennisRacketAScratch, headLWF.wound1Script.woundID);
		Assert.Equal(BossExpression.Ouch, ((BossBodyPartHeadLWF)headLWF).currentExpression);
		// The head's sprite plays the ouch once, without looping, and loops again a second later.
		Assert.False(headLWF.bodyPartLWFSprite.isLooping);
		Engine.Step(1);
		Assert.True(headLWF.bodyPartLWFSprite.isLooping);

		Engine.Step(4);
		// By now wound1 has gone. A mutilation wound shows in wound2 at once and is hidden again
		// within a second.
		Assert.False(headLWF.wound1Script.renderer.enabled);
		boss.setMutilationWound(head.gameObject, WoundID.TennisRacketBScratch, 0.2f);
		Assert.True(headLWF.wound2Script.renderer.enabled);
		Engine.Step(1);
		Assert.False(headLWF.wound2Script.renderer.enabled);

		float coins = GameStart.player.playerInfo.coins;
		// 60 damage kills the boss from 60 hp; the later 10 on the head adds no second death. Only
		// the left leg is reported, and coins, xp and the kill count go up once.
		boss.DamageBoss(60, Part("LeftLeg"), WeaponID.TennisRacketA, WoundID.TennisRacketBScratch);
		boss.DamageBoss(10, head, WeaponID.TennisRacketA, WoundID.TennisRacketBScratch);
		Assert.True(boss.isDead);
		Assert.Equal("LEFT_LEG_1", Part("LeftLeg").bossBodyPartLWF.wound2LWFSprite.movie.currentClip);
		Assert.Equal(new[] { Part("LeftLeg") }, deaths);
		Assert.Equal(coins + 50 * GameStart.player.coinEarnRate, GameStart.player.playerInfo.coins);
		Assert.Equal(20, GameStart.player.playerInfo.xp);
		Assert.Equal(1, GameStart.player.playerInfo.totalKillCount);
	}

	[Fact]
	public void TheBossHangsStillWhileTheMenuIsOpenAndComesBackDressedWithFullHP()
	{
		GameStart.NewGame();
		BossScript boss = BossScript.GetBossObject();
		GameStart.Press("HUD/OpenMenuButton");
		Engine.Frame();
		// While the menu is open, the boss's rigidbody is removed and its collider and script are
		// turned off; closing the menu brings all three back.
		Assert.Null(boss.rigidbody);
		Assert.False(boss.collider.enabled);
		Assert.False(boss.enabled);
		GameStart.Press("HUD/CloseMenuButton");
		Engine.Frame();
		Assert.True(boss.rigidbody.detectCollisions);
		Assert.True(boss.collider.enabled);
		Assert.True(boss.enabled);

		BossHandler handler = BossHandler.instance;
		boss.DamageBoss(30, Part("Body"), WeaponID.Fan, WoundID.TennisRacketAScratch);
		// The reset brings the boss from 70 hp back to 100.
		handler.ResetBosses(true);
		Assert.Equal(100, boss.hp);
		handler.MoveBossTo(boss, new Vector3(2, 1, 0));
		Assert.Equal(new Vector3(2, 1, 0), boss.transform.position);

		handler.SetBossBase(BossBaseID.Heavy);
		handler.SetBossToDead();
		Assert.True(boss.isDead);
		handler.RemoveBoss(boss);
		Engine.Frame();
		// Unity's overloaded == makes a destroyed object equal null; the frame lets the removal
		// take effect.
		Assert.True(boss == null);
		handler.ReviveBoss();
		BossScript revived = BossScript.GetBossObject();
		Assert.Equal(100, revived.hp);
		// The revived boss is a new object, yet it wears the Heavy base chosen before the old boss
		// was removed.
		Assert.Equal("BODY_HEAVY", Part("Body").bossBodyPartLWF.bodyPartLWFSprite.movie.currentClip);
		Assert.Equal(BossBaseID.Heavy, GameModel.instance.bossModel.currentSelectedBoss.bossBaseID);
	}

	[Fact]
	public void TheBossTalksInTheBubbleThatFollowsItInTheCurrentLanguage()
	{
		GameStart.NewGame();
		BossScript boss = BossScript.GetBossObject();
		Engine.Step(0.5f);
		Assert.Contains(GameStart.TextAt("TalkBubble(Clone)/Text"), new[] { "Back to work, everyone!", "Who took my stapler?" });
		Transform bubble = boss.talkBubble.transform;
		// The bubble's x offset from the head is kept, to check that the bubble moves with the
		// boss.
		float offset = bubble.position.x - boss.HeadObject.transform.position.x;
		BossHandler.instance.MoveBossTo(boss, new Vector3(3, 0, 0));
		Engine.Frame();
		Assert.Equal(boss.HeadObject.transform.position.x + offset, bubble.position.x, 3);

		// A touch anywhere on the screen closes the bubble half a second later.
		Input.SetTouches(new Touch { phase = TouchPhase.Began });
		Engine.Frame();
		Input.SetTouches();
		Engine.Step(0.5f);
		Assert.Null(GameStart.TextAt("TalkBubble(Clone)/Text"));

		// Switching the language makes the next remark come in French; it closes on its own after
		// four seconds.
		GameModel.language = Language.FR;
		boss.DamageBoss(5, Part("Body"), WeaponID.Fan, WoundID.TennisRacketAScratch);
		Engine.Step(0.5f);
		Assert.Contains(GameStart.TextAt("TalkBubble(Clone)/Text"), new[] { "Aïe ! Ce sera dans votre évaluation.", "Hé ! Pas le costume !", "Je m'en souviendrai pour les primes." });
		Engine.Step(4);
		Assert.Null(GameStart.TextAt("TalkBubble(Clone)/Text"));

		// With the flag off, a hit brings no bubble.
		GameModel.bossTalkBubbleIsOn = false;
		boss.DamageBoss(5, Part("Body"), WeaponID.Fan, WoundID.TennisRacketAScratch);
		Engine.Step(0.5f);
		Assert.Null(GameStart.TextAt("TalkBubble(Clone)/Text"));
	}
}
