using System.Collections;
using UnityEngine;

/// <summary>
/// Tibet stage. Each cycle plays a random bird and a random fish, never the same index twice in a
/// row.
/// </summary>
public class StageTibetScript : StageScript {
	
	public StageObjectLWFScript[] BirdLWF;
	public StageObjectLWFScript[] FishLWF;
	
	public GameObject stageObjectPlatform;
	
	protected override void Awake()
	{
		base.Awake();
	}
	// Use this for initialization
	protected override void Start () {
		base.Start();
		
		for (int i = 0; i< FishLWF.Length; i++)
		{
			// Each entry is replaced by a scene clone of itself, and every cycle uses the clones.
			FishLWF[i] = Instantiate(FishLWF[i]) as StageObjectLWFScript;
		}
		
		for (int i = 0; i< BirdLWF.Length; i++)
		{
			BirdLWF[i] = Instantiate(BirdLWF[i]) as StageObjectLWFScript;
		}
		
		// The controllers start once the arrays hold the clones, so their first picks are clones too.
		StartCoroutine(BirdController());
		StartCoroutine(FishController());
	}
	
	private IEnumerator BirdController()
	{
		
		float random =  Random.Range(0, BirdLWF.Length);
		int currRandom, prevRandom = (int)random;
		
		for(;;)
		{
			
			random =  Random.Range(0, BirdLWF.Length);
			currRandom = (int)random;
			// Rerolls until the index differs from the previous one. Both arrays need at least two
			// entries, or this never exits.
			while(currRandom == prevRandom)
			{
				random =  Random.Range(0, BirdLWF.Length);
				currRandom = (int)random;
			}
			prevRandom = currRandom;
			
			BirdLWF[currRandom].PlayAnimation();
			yield return new WaitForSeconds(0.3f);
			
			// Both clips must exist on the bird and are slowed to 70%. Bird1's clone is not checked
			// for birdjumpawayflyaway.
			BirdLWF[currRandom].animation["condorflyaway03"].speed = 0.7f;
			if(BirdLWF[currRandom].name != "Bird1(Clone)")
				BirdLWF[currRandom].animation["birdjumpawayflyaway"].speed = 0.7f;
			
			// The bird flies 50 units left and 2 up over 1 s.
			Vector3 birdflyDist = new Vector3(-50, 2, 0);
			iTween.MoveTo(BirdLWF[currRandom].gameObject, iTween.Hash("position", BirdLWF[currRandom].transform.position + birdflyDist, "time", 1f, "easetype", iTween.EaseType.linear));
			iTween.FadeTo(BirdLWF[currRandom].gameObject, iTween.Hash("alpha", 1f, "time", 0.9f, "easetype", iTween.EaseType.linear));
			
			yield return new WaitForSeconds(2);
			
			BirdLWF[currRandom].StopAnimation();
			
		}
	}
	
	private IEnumerator FishController()
	{
		
		float random =  Random.Range(0, FishLWF.Length);
		int currRandom, prevRandom = (int)random;
		
		for(;;)
		{
			
			random =  Random.Range(0, FishLWF.Length);
			currRandom = (int)random;
			while(currRandom == prevRandom)
			{
				random =  Random.Range(0, FishLWF.Length);
				currRandom = (int)random;
			}
			prevRandom = currRandom;
			
			// The int overload returns 0 or 1, so half the fish are flipped 180° about Y and swim
			// toward -x.
			bool isFishFlipped = Random.Range(0, 2) == 0 ? true : false;
			
			if(isFishFlipped)
				FishLWF[currRandom].transform.rotation = Quaternion.AngleAxis(180, Vector3.up);
			else
				FishLWF[currRandom].transform.rotation = Quaternion.AngleAxis(0, -Vector3.up);
			
			// Half the fish ride the platform for this cycle. The fish goes back to the stage at the
			// end of the cycle.
			if(Random.value > 0.5f)
				FishLWF[currRandom].transform.parent = stageObjectPlatform.transform;
			
			FishLWF[currRandom].PlayAnimation();
			yield return new WaitForSeconds(2);
			
			// The int overload makes the swim 4..8 units, covered in 2 s.
			Vector3 pathToSwim = new Vector3(Random.Range(4, 9), 0, 0);
			
			Vector3 swimTo;
			if(!isFishFlipped)
				swimTo = FishLWF[currRandom].transform.position + pathToSwim;
			else
				swimTo = FishLWF[currRandom].transform.position - pathToSwim;
				
			
			iTween.MoveTo(FishLWF[currRandom].gameObject, iTween.Hash("position", swimTo, "time", 2, "easetype", iTween.EaseType.linear));
			// The animation stops 0.3 s into the 2 s move.
			yield return new WaitForSeconds(0.3f);
			FishLWF[currRandom].StopAnimation();
			yield return new WaitForSeconds(2);
			FishLWF[currRandom].transform.parent = stageObjectPlatform.transform.parent;
		}
	}
}
