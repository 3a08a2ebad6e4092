/*
 * A lightning hand moved by the drag. While held, Update finds the nearest boss part within
 * maxDistance and draws the bolt and its branches to it as jagged lines. It also damages that part
 * on a cool-down and spawns sparks at it. DoSlash moves the hand and starts one looping idle
 * sound. DoneSlash hides the lines and stops the sound.
 */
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

	protected override void Start()
	{
		boss = BossScript.GetBossObject();
		lightningLine = GetComponent<LineRenderer>();
		lightningLine.positionCount = numNodes;
		foreach ( LineRenderer branch in branches )
			branch.positionCount = numNodes;
		ShowLightning(false);
	}
	
	protected override void OnDestroy()
	{
		if ( idleSound != null )
			idleSound.Stop();
	}
	
	/// <summary>
	/// While dragged, the lightning and its branches reach the boss part nearest the hand within
	/// maxDistance, redrawn every totalSkipCounter frames; the part is hurt every hitCoolDown
	/// seconds and sparks every totalSparkCounter frames.
	/// </summary>
	protected override void Update()
	{
		boss = BossScript.GetBossObject();
		if ( !isBeingDragged || boss == null || boss.isDead )
			return;
		// The nearest part within maxDistance wins. Because the test is strict, a tie keeps the
		// part found first.
		BodyPart target = null;
		foreach ( BodyPart bodyPart in boss.GetComponentsInChildren<BodyPart>() )
			if ( Vector3.Distance(bodyPart.transform.position, theTransform.position) <= maxDistance
				&& (target == null || Vector3.Distance(bodyPart.transform.position, theTransform.position) < Vector3.Distance(target.transform.position, theTransform.position)) )
				target = bodyPart;
		ShowLightning(target != null);
		if ( target == null )
			return;
		Vector3 end = target.transform.position;
		// Paths are redrawn only every totalSkipCounter frames; with 3, that is frames 3, 6, 9 and
		// so on.
		if ( ++skipCounter >= totalSkipCounter )
		{
			skipCounter = 0;
			// The search includes this object's own LineRenderer, so the main bolt and each branch
			// get their own random path.
			foreach ( LineRenderer line in GetComponentsInChildren<LineRenderer>() )
				for ( int i = 0; i < numNodes; i++ )
				{
					// With numNodes 5, the nodes sit at 0, 0.25, 0.5, 0.75 and 1 of the way. Only
					// the three inner nodes get noise, so both ends stay on the hand and the
					// target.
					Vector3 node = Vector3.Lerp(theTransform.position, end, i / (float)(numNodes - 1));
					if ( i > 0 && i < numNodes - 1 )
						node += Random.insideUnitSphere * noice;
					line.SetPosition(i, node);
				}
		}
		// The counter starts at zero, so the first frame with a target deals damage at once. After
		// that, there is one hit per hitCoolDown seconds spent in reach.
		coolDownCounter -= Time.deltaTime;
		if ( coolDownCounter <= 0 )
		{
			coolDownCounter = hitCoolDown;
			SendBossDamage(target);
			SoundManager.PlaySound(lightningHitSound, gameObject, false);
		}
		if ( ++sparkCounter >= totalSparkCounter )
		{
			sparkCounter = 0;
			CreateSpark(end);
		}
	}
	
	public override void DoSlash(GameObject iTouchedGO, Vector3 iBeganPos, Vector3 iEndedPos)
	{
		isBeingDragged = true;
		theTransform.position = iEndedPos;
		// The flag keeps repeated drag calls from starting more looping sounds until DoneSlash
		// clears it.
		if ( !isPlayingIdle )
		{
			ElectricIdle(lightningIdleSound.name, GetInstanceID());
			isPlayingIdle = true;
		}
	}
	
	public override void DoneSlash()
	{
		isBeingDragged = false;
		ShowLightning(false);
		if ( idleSound != null )
			idleSound.Stop();
		isPlayingIdle = false;
	}
	
	private void ShowLightning(bool iIsShown)
	{
		foreach ( LineRenderer line in GetComponentsInChildren<LineRenderer>() )
			line.enabled = iIsShown;
	}
	
	private void ElectricIdle(string iClipName, int iInstanceID)
	{
		// Looping is set on the returned source. If PlaySound returns null, DoneSlash and
		// OnDestroy have nothing to stop.
		idleSound = SoundManager.PlaySound(lightningIdleSound, gameObject, false);
		if ( idleSound != null )
			idleSound.loop = true;
	}
	
	private void CreateSpark(Vector3 iPosition)
	{
		WeaponManagerHandler.RegisterMiscGO((GameObject)Instantiate(spark, iPosition, Quaternion.identity));
	}
}
