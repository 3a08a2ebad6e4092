using UnityEngine;

/// <summary>
/// A plain MonoBehaviour; it depends on nothing from the weapon icon base.
/// </summary>
public class CoffeeCustomizationIconScript : MonoBehaviour 
{
	// Coffee script
	public float rotateTime;
	public float rotateAngle;
	
	public Transform cupTip;
	public GameObject spillingPrefab;
	public GameObject steamPrefab;
	/// <summary>
	/// Protected, so subclasses see the instances this script creates.
	/// </summary>
	protected GameObject coffeeSteamPrefab;
	
	protected GameObject coffeeLiquidPrefab;
	protected ParticleSystem coffeeLiquidPrefabPS;
	
	protected virtual void Start()
	{
    }
	
	protected virtual void Update()
	{
		
	}
	
	protected void SpillCoffee()
	{
		
	}
	
	/// <summary>
	/// Virtual, so a subclass override must call base.OnDestroy() for this cleanup to run.
	/// </summary>
	protected virtual void OnDestroy()
	{
		
	}
}
