using UnityEngine;

public class FireExtinguisherWeaponScript : SlashWeaponScript
{
	public float[] timePerSpray;
	protected float sprayTimer;
	protected bool isSpraying;
	public float minDistanceAwayToRotate;
	public bool flipWeaponAction;
	protected bool onRight;
	protected float flipCoolDownTimer;
	public float flipCoolDownTime;
	protected bool Switch;
	public float[] chanceOfCry;
	public GameObject[] prefabRemainsOnHead;
	public GameObject[] prefabRemainsOnBody;
	public GameObject Handle;
	protected float remainScale;
	protected float randomPos;
	private bool hasStarted;

	/// <summary>
	/// Update and OnTriggerEnter override without calling base, so they replace the base slash
	/// behaviour.
	/// </summary>
	protected override void Update()
	{
	}
	
	public override void DoSlash(GameObject iTouchedGO, Vector3 iBeganPos, Vector3 iEndedPos)
	{
	}
	
	/// <summary>
	/// Unity calls this every physics step while a collider stays inside the trigger.
	/// </summary>
	protected void OnTriggerStay(Collider iCollider)
	{
	}
	
	protected override void OnTriggerEnter(Collider icollider)
	{
	}
	
	protected virtual void ShowFruitRemains(GameObject[] iRemains, Vector3 iPos, GameObject iObjectToAttach, float randomScale, float randomPos)
	{
	}
}
