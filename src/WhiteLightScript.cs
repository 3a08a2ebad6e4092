/*
 * Fades the alpha of this object's material, either at once or over time after an optional delay.
 * Every SetAlpha overload ends in DoSetAlpha, which either writes the colour immediately or
 * records a fade that Update advances each frame through doAlpha.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class WhiteLightScript : MonoBehaviour 
{
    Camera fpsCamera;
	protected Material mat;
	protected float alpha;
	float desiredAlpha;
	float startingAlpha;
	float startAnimTime;
	float animTime;
	protected Transform theTransform;
	float startZ;
	
	void Start () 
	{
		theTransform = transform;
		mat = renderer.material;
		alpha = mat.color.a;
		// Nothing to fade to until SetAlpha is called, so Update leaves the starting alpha alone.
		desiredAlpha = alpha;
        fpsCamera = Camera.main;
        SetPositionFront();
	}

    public void SetPositionFront()
    {
    }

	public void SetPositionBack()
    {
    }

	public void SetAlpha(float ialpha)
	{
		SetAlpha(ialpha, 0, Color.white);
	}
	
	public void SetAlpha(float ialpha, float ianimTime)
	{
		SetAlpha(ialpha, ianimTime, Color.white);
	}
	
	public void SetAlpha(float ialpha, float ianimTime, float idelay)
	{
		StartCoroutine( DoSetAlpha(ialpha, ianimTime, idelay, Color.white));
	}

	public void SetAlpha(float ialpha, Color iColor)
	{
		SetAlpha(ialpha, 0, iColor);
	}
	
	public void SetAlpha(float ialpha, float ianimTime, Color iColor)
	{
		SetAlpha(ialpha, ianimTime, 0, iColor);
	}
	
	public void SetAlpha(float ialpha, float ianimTime, float idelay, Color iColor)
	{
		StartCoroutine( DoSetAlpha(ialpha, ianimTime, idelay, iColor));
	}
	
	IEnumerator DoSetAlpha(float ialpha, float ianimTime, float idelay, Color iColor)
	{
		yield return new WaitForSeconds(idelay);
		if(ianimTime <= 0)
		{
			Color lColor = iColor;
			// Scales the given colour's alpha: white with ialpha 0.5 ends at alpha 0.5, and making
			// alpha equal desiredAlpha leaves Update idle.
			lColor.a *= ialpha;
			mat.color = lColor;
			alpha = ialpha;
			desiredAlpha = ialpha;
		}
		else
		{
			desiredAlpha = ialpha;
			// Starts from the current alpha, so a fade begun mid-fade continues smoothly; only
			// alpha changes here, so iColor affects instant sets only.
			startingAlpha = alpha;
		    startAnimTime = Time.time;
			animTime = ianimTime;
		}
	}
	
	
	void Update () 
	{
		if(alpha == desiredAlpha)
			return;
		
		// Lerp clamps t to 0..1: fading 0 to 1 over 2 seconds gives 0.5 at one second and exactly
		// desiredAlpha afterwards, which stops further updates.
		doAlpha(Mathf.Lerp(startingAlpha, desiredAlpha, (Time.time - startAnimTime) / animTime));
	}
	
	void doAlpha(float ialpha)
	{
		Color lColor = mat.color;
		lColor.a = ialpha;
		mat.color = lColor;
		alpha = ialpha;
	}
}
