/*
 * Blinks a window light's sprite between yellow and white. Each pattern flag set in the inspector
 * starts its own endless coroutine in Start, and flags set together run at once on the same sprite
 * color.
 */
using UnityEngine;
using System.Collections;

public class WindowLightScript : MonoBehaviour {
	
	public bool pattern0, pattern1, pattern2;
	
	private tk2dSprite lightSprite;
	
	private bool[] patterns;
	
	// Use this for initialization
	void Awake() 
	{
		lightSprite = GetComponent<tk2dSprite>();
	}

	void Start () 
	{
		
		// The flags are read only here, so later changes neither start nor stop a pattern.
		patterns = new bool[] {pattern0, pattern1, pattern2};
		for(int pattern = 0; pattern < patterns.Length; pattern++)
		{
			if (patterns[pattern] == true)
			{
				RunPattern(pattern);
			}
		}
	}
	
	
	
	IEnumerator P0()
	{
		for(;;)
		{
			lightSprite.color = Color.yellow; 
			// Pattern 0 holds yellow for 3 s with a 0.2 s white flash; pattern 1 alternates every
			// 0.9 s and pattern 2 every 0.2 s.
			yield return new WaitForSeconds(3);
			lightSprite.color = Color.white; 
			yield return new WaitForSeconds(0.2f);
		}
	}
	
	IEnumerator P1()
	{
		for(;;)
		{
			lightSprite.color = Color.white; 
			yield return new WaitForSeconds(0.9f);
			lightSprite.color = Color.yellow; 
			yield return new WaitForSeconds(0.9f);
		}
	}
	
	IEnumerator P2()
	{
		for(;;)
		{
			lightSprite.color = Color.white; 
			yield return new WaitForSeconds(0.2f);
			lightSprite.color = Color.yellow; 
			yield return new WaitForSeconds(0.2f);
		}
	}
	
	private void RunPattern(int iPattern)
	{
		switch(iPattern)
		{
		case 0:
			StartCoroutine(P0()); break;
		case 1:
			StartCoroutine(P1()); break;
		case 2:
			StartCoroutine(P2()); break;
		default:
			return;		
		}
		
	}
}
