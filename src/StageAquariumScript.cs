/*
 * Runs two endless coroutines for the aquarium stage. One sends a random fish to a random point,
 * shows it for fishLifetime seconds and fades it out. The other, every 20 to 29 seconds, fades all
 * fish out, sends the shark across the tank and fades the fish back in. Each sets overridePos on
 * the object it moves while its tweens run.
 */
using System.Collections;
using UnityEngine;

public class StageAquariumScript : StageScript {
	public GameObject[] FishLWF;
	public float fishLifetime;
	public float fishFrequency;
	
	public StageObjectLWFScript SharkLWF;
	
	protected override void Start() {
		base.Start();
		
		StartCoroutine(FishController());
		StartCoroutine(SharkController());
		
	}
	
	private IEnumerator FishController()
	{
		for(;;)
		{
			// Range with integer bounds excludes its maximum, so the index runs from 0 to Length -
			// 1.
			float randomPick = Random.Range(0, FishLWF.Length);
			GameObject randomFish = FishLWF[(int)randomPick];
			
			// x is an integer from -6 to 5 and y from -6 to -1, so fish stay in the lower half.
			float fishRandX = Random.Range(-6, 6);
			float fishRandY = Random.Range(-6, 0);
			Vector3 randomPos = new Vector3(fishRandX, fishRandY, 0);
			
			// Faces 180 degrees when the target lies to the fish's right, 360 otherwise.
			iTween.RotateTo(randomFish, iTween.Hash("z", (randomFish.transform.position - randomPos).x < 0 ? 180 : 360, "time", 0.3f, "easetype", iTween.EaseType.linear));
			randomFish.animation.CrossFade("SwimFast");
			randomFish.GetComponent<StageObjectLWFScript>().overridePos = true;
			iTween.MoveTo(randomFish, iTween.Hash("position", randomPos, "time", 0.3f, "easetype", iTween.EaseType.linear));
			iTween.FadeTo(randomFish, iTween.Hash("alpha", 1f, "time", 0.4f, "easetype", iTween.EaseType.linear));
			
			yield return new WaitForSeconds(fishLifetime);
			
			iTween.FadeTo(randomFish, iTween.Hash("alpha", 0f, "time", 0.4f, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds(0.4f);
			
			randomFish.GetComponent<StageObjectLWFScript>().overridePos = false;
		}
	}
	
	private IEnumerator SharkController()
	{
		for(;;)
		{
			// Whole seconds: a wait of 20 to 29 and a swim of 3 to 11.
			float randomSharkSpawnTime = Random.Range(20, 30);
			float randomSharkTime = Random.Range(3, 12);
			
			yield return new WaitForSeconds(randomSharkSpawnTime);
			SharkLWF.GetComponent<StageObjectLWFScript>().overridePos = true;
			
			foreach (GameObject gameObject in FishLWF){
				iTween.FadeTo(gameObject, iTween.Hash("alpha", 0f, "time", 0.3f, "easetype", iTween.EaseType.linear));
			}
			
			float sharkRandX = Random.Range(-9, 9);
			float sharkDestRandX, sharkDestRandY;
			// A shark starting right of center crosses to x -10, otherwise to x 10, always
			// starting from y -6.
			if(sharkRandX > 0)
			{
				sharkDestRandX = -10;
				sharkDestRandY =  Random.Range(-6, 4);
			}
			else
			{
				sharkDestRandX = 10;
				sharkDestRandY =  Random.Range(-6, 4);
			}
			
			Vector3 sharkPos = new Vector3(sharkRandX, -6, 0);
			Vector3 sharkDestPos = new Vector3(sharkDestRandX, sharkDestRandY, 0);
			SharkLWF.transform.position = sharkPos;
			
			
			iTween.RotateTo(SharkLWF.gameObject, iTween.Hash("z", (SharkLWF.transform.position - sharkDestPos).x < 0 ? 180 : 360, "time", randomSharkTime, "easetype", iTween.EaseType.linear));
			
			SharkLWF.animation.CrossFade("SwimFast");
			iTween.MoveTo(SharkLWF.gameObject, iTween.Hash("position", sharkDestPos, "time", randomSharkTime, "easetype", iTween.EaseType.linear));
			iTween.FadeTo(SharkLWF.gameObject, iTween.Hash("alpha", 1f, "time", 0.4f, "easetype", iTween.EaseType.linear));
			// The extra half second lets the move finish before the fade-out starts.
			yield return new WaitForSeconds(randomSharkTime+0.5f);
			iTween.FadeTo(SharkLWF.gameObject, iTween.Hash("alpha", 0f, "time", 0.4f, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds(0.4f);
			SharkLWF.GetComponent<StageObjectLWFScript>().overridePos = false;
			foreach (GameObject gameObject in FishLWF){
				iTween.FadeTo(gameObject, iTween.Hash("alpha", 1f, "time", 0.3f, "easetype", iTween.EaseType.linear));
			}
		}
	}
}
