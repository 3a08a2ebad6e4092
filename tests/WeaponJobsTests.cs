using UnityEngine;
using Xunit;
using static WeaponTests;

public class WeaponJobsTests
{
	[Fact]
	public void AHeldWeaponHurtsEachTimeItMeetsTheBossAnew()
	{
		GameStart.NewGame();
		Buy(WeaponID.ShampooRoyale);
		Vector3 from = Part("Head") + Vector3.left * 2;
		Touch(from, Part("Head"));
		Engine.Step(0.5f);
		Touch(Part("Head"), from);
		Touch(from, Part("Head"));
		Engine.Step(0.5f);
		Assert.Equal(Boss.hpMax - 8, Boss.hp);
	}
}
