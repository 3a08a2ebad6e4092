using UnityEngine;
using Xunit;
using static WeaponTests;

public class WeaponTests2
{
	[Fact]
	public void AThrownSaiStabsTheBossAndAnUmbrellaToothpickComesInARandomColour()
	{
		GameStart.NewGame();
		Select(WeaponID.ThrowingSai);
		Tap(AboveHead);
		Engine.Step(1);
		Assert.Equal(Boss.hpMax - 15, Boss.hp);
		Assert.Equal("Head", Object.FindObjectOfType<ThrowingSaiWeaponScript>().transform.parent.name);

		Select(WeaponID.ToothpickUmbrella);
		Tap(AboveHead);
		Engine.Step(1);
		Assert.Equal(Boss.hpMax - 20, Boss.hp);
		Assert.StartsWith("03C2_", Object.FindObjectOfType<ToothpickWeaponScript>().GetComponent<tk2dSprite>().spriteName);
	}

	[Fact]
	public void AZombieBitesTheBossOnContactWithItsSoundAndOnceMoreWhileItStays()
	{
		GameStart.NewGame();
		Select(WeaponID.Zombie);
		Tap(AboveHead);
		Engine.Step(1);
		Assert.Equal(Boss.hpMax - 20, Boss.hp);
		Assert.Equal(2, Played("ZombieSurprise"));
	}
}
