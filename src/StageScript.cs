using UnityEngine;
using System.Collections;

public class StageScript : MonoBehaviour {
	public StageID stageID;
	public GameObject OutterWallPrefab, bottomWall, topWall, leftWall, rightWall;
	
	private float outterWallMoveAmount;

	public float floorY { get; private set; }
	public float roofY { get; private set; }
	
	protected virtual void Awake()
	{
		#if UNITY_EDITOR
		CreateOutterWalls();
		#else
		if (bottomWall != null)
			bottomWall.transform.position = new Vector3(0, -6.35f, 0);
		if (topWall != null)
			topWall.transform.position = new Vector3(0, 6.198f, 0);
		if (leftWall != null)
			leftWall.transform.position = new Vector3(-10, 0, 0);
		if (rightWall != null)
			rightWall.transform.position = new Vector3(10, 0, 0);
		#endif
	}
	
	protected virtual void Start()
	{
		SetWallLocations();
	}
	
	private void SetWallLocations()
	{
		floorY = bottomWall.transform.position.y - OutterWallPrefab.transform.localScale.y*0.5f;
		roofY = topWall.transform.position.y + OutterWallPrefab.transform.localScale.y*0.5f;
	}
	
	protected virtual void Update()
	{
	}
	
	private const float BOSS_COUNT_DOWN_TIME = 3f;
	
	/// <summary>
	/// The round begins after the countdown, with a boss brought in if there is none; one killed
	/// before it ends stays dead until a heart wakes it.
	/// </summary>
	protected IEnumerator BossCountDown()
	{
		yield return new WaitForSeconds(BOSS_COUNT_DOWN_TIME);
		if (BossScript.GetBossObject() == null)
			BossHandler.instance.ReviveBoss();
	}
	
	/// <summary>
	/// The drops lying on the stage are cleared.
	/// </summary>
	public void ResetItems()
	{
		foreach (StageDropItemScript item in GetComponentsInChildren<StageDropItemScript>(true))
			Destroy(item.gameObject);
	}
	
	protected virtual void CreateOutterWalls() {
		outterWallMoveAmount = OutterWallPrefab.transform.localScale.x*0.5f;
		
		bottomWall.transform.position = new Vector3(0, -8 - outterWallMoveAmount, 0);
		topWall.transform.position = new Vector3(0, 8 + outterWallMoveAmount, 0);
		leftWall.transform.position = new Vector3(- 12 - outterWallMoveAmount, 0, 0);
		rightWall.transform.position = new Vector3(12 + outterWallMoveAmount, 0, 0);	
	}
}
