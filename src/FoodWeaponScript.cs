using UnityEngine;

public class FoodWeaponScript : WeaponScript
{
	/// <summary>
	/// A compile-time constant shared by all food weapons; derived classes cannot change it.
	/// </summary>
	protected const float DRAG_WAIT_TIME = 0.8f;
	
	public bool destoryOnHit;
	public float velocityToExplode;
	public GameObject[] prefabRemainsOnHead;
	public GameObject[] prefabRemainsOnBody;
	public GameObject[] prefabRemainsOnOther;
	public bool canAddRemainsToWall;
	public bool canExplodeMultipleTimes;
	public bool chewingEnabled;

	protected override void Start()
	{
	}
	
	protected override void OnCollisionEnter(Collision collision)
	{
	}
	
	/// <summary>
	/// Virtual, so a derived food can place its remains differently.
	/// </summary>
	protected virtual void ShowFruitRemains(GameObject[] iRemains, Vector3 iPos, GameObject iObjectToAttach, float randomScale, float randomPos)
	{
	}
}
