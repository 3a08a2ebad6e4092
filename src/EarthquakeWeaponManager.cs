using UnityEngine;
using System.Collections;

public class EarthquakeWeaponManager : WeaponManager
{
	// Screen Shake
	public float ScreenShakeIntensity = 10.0f;
	public float ScreenShakeDecayRate = 1.0f;
	
	// Falling boulders/walls
	public GameObject WallExplosionPS;
	public GameObject BoulderPrefab;
	public float[] BoulderChance;
	
	// Rumble Sound
	public AudioClip EarthquakeSound;
	AudioSource quakeSound;
	
	private Bounds cameraBounds;
	private bool isQuaking = false;
	
	public override void WeaponManagerAction(GameObject iTouchedGO, Vector3 iBeganPos, Vector3 iEndedPos, TouchType iTouchType)
	{
		base.WeaponManagerAction(iTouchedGO, iBeganPos, iEndedPos, iTouchType);
		
		// Assume we are in packaged mode if reticle manager and boss are still null
		if (BossScript.GetBossObject() == null)
			ActivateSingleFire(1, 1);
		
		EarthQuake();
	}
	
	private void EarthQuake()
	{
		// BoulderCreator sets isQuaking before its first yield, so taps during a quake are
		// ignored.
		if (!isQuaking)
		{
			// Screen Shake
			Camera.main.GetComponent<CameraScript>().shakeCamera(ScreenShakeIntensity, ScreenShakeDecayRate);
			
			// Boulder Creation
			StartCoroutine(BoulderCreator());
			
			// Sound needs to play during whole sequence
			// Sound Initialization
			if (quakeSound == null)
			{
				// An existing AudioSource is reused; one is added only the first time.
				quakeSound = gameObject.audio;
				
				if (quakeSound == null)
					quakeSound = gameObject.AddComponent<AudioSource>();
			}
			
			quakeSound.clip = EarthquakeSound;
			// Pitch varies ±5%, so repeated quakes do not sound identical.
			quakeSound.pitch = Random.Range(0.95f, 1.05f);
			quakeSound.Play();
		}
	}
	
	IEnumerator BoulderCreator()
	{
		isQuaking = true;
		yield return new WaitForSeconds(0.25f);
		// Each quake makes ten rolls. BoulderChance needs an entry for every weapon level.
		for (int i = 0; i < 10; i++)
		{
			if(Random.Range(0.0f, 1.0f) < BoulderChance[(int)weaponLevel])
			{
				float randCreationTime = Random.Range(0.1f, 0.2f);
				
				// Boulder prefab created here
				WeaponManagerHandler.RegisterMiscGO((GameObject)Instantiate(BoulderPrefab));
				
				// The delay follows only a spawned boulder, so a missed roll costs no time.
				yield return new WaitForSeconds(randCreationTime);
			}
		}
		
		// Further quakes stay blocked for one second after the last roll.
		yield return new WaitForSeconds(1.0f);
		isQuaking = false;
	}
}
