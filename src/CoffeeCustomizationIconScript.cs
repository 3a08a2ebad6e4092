/*
 * Animates a coffee cup icon. Start spawns a steam effect and a spill particle effect at the cup
 * tip and parents both to it. Update tilts the cup back and forth, and the spill effect starts
 * once the tilt nears its peak. OnDestroy removes both spawned effects.
 */
using UnityEngine;

public class CoffeeCustomizationIconScript : MonoBehaviour 
{
	// Coffee script
	public float rotateTime;
	public float rotateAngle;
	
	public Transform cupTip;
	public GameObject spillingPrefab;
	public GameObject steamPrefab;
	protected GameObject coffeeSteamPrefab;
	
	protected GameObject coffeeLiquidPrefab;
	protected ParticleSystem coffeeLiquidPrefabPS;
	
	protected virtual void Start()
	{
		// Parenting to cupTip keeps the effects on the tip while the cup tilts.
		coffeeSteamPrefab = (GameObject)Instantiate(steamPrefab, cupTip.position, Quaternion.identity);
		coffeeSteamPrefab.transform.parent = cupTip;
		coffeeLiquidPrefab = (GameObject)Instantiate(spillingPrefab, cupTip.position, Quaternion.identity);
		coffeeLiquidPrefab.transform.parent = cupTip;
		coffeeLiquidPrefabPS = coffeeLiquidPrefab.GetComponent<ParticleSystem>();
		// The spill effect stays stopped until SpillCoffee starts it.
		coffeeLiquidPrefabPS.Stop();
    }
	
	/// <summary>
	/// The cup tilts to rotateAngle over rotateTime and back, and spills at full tilt.
	/// </summary>
	protected virtual void Update()
	{
		// Suppose rotateTime is 2. At time 3 the input is 1.5, which PingPong turns into 0.5, so
		// the tilt is half of rotateAngle.
		float tilt = Mathf.PingPong(Time.time / rotateTime, 1f) * rotateAngle;
		transform.localEulerAngles = new Vector3(0f, 0f, tilt);
		// The spill triggers in the top 5% of the tilt. For example, with rotateAngle 40 it
		// triggers at 38 degrees or more.
		if (tilt >= rotateAngle * 0.95f)
			SpillCoffee();
	}
	
	protected void SpillCoffee()
	{
		// Several frames in a row pass the threshold, and this check stops each of them from
		// restarting the effect.
		if (!coffeeLiquidPrefabPS.isPlaying)
			coffeeLiquidPrefabPS.Play();
	}
	
	protected virtual void OnDestroy()
	{
		Destroy(coffeeSteamPrefab);
		Destroy(coffeeLiquidPrefab);
	}
}
