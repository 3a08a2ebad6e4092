using UnityEngine;

public class ForceLightningWeaponScript : SlashWeaponScript
{
	public float maxDistance;
	public int numNodes;
	public float noice;
	public float hitCoolDown;
	private float coolDownCounter;
	private LineRenderer lightningLine;
	public LineRenderer[] branches;
	private bool isBeingDragged;
	private BossScript boss;
	public GameObject spark;
	public AudioClip lightningHitSound;
	public AudioClip lightningIdleSound;
	private bool isPlayingIdle;
	private AudioSource idleSound;
	public int totalSkipCounter;
	private int skipCounter;
	public int totalSparkCounter;
	private int sparkCounter;

	/// <summary>
	/// Start, OnDestroy, Update, DoSlash and DoneSlash all override without calling base, so this
	/// class owns the whole slash lifecycle.
	/// </summary>
	protected override void Start()
	{
	}
	
	protected override void OnDestroy()
	{
	}
	
	protected override void Update()
	{
	}
	
	public override void DoSlash(GameObject iTouchedGO, Vector3 iBeganPos, Vector3 iEndedPos)
	{
	}
	
	public override void DoneSlash()
	{
	}
	
	private void ElectricIdle(string iClipName, int iIntanceID)
	{
	}
	
	private void CreateSpark(Vector3 iPosition)
	{
	}
}
