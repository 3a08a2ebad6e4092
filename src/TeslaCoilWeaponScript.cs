/*
 * Draws lightning branches from lightningStart past the boss. Each frame, every branch whose own
 * cooldown has run out is redrawn to a fresh, randomly jittered endpoint. Start only caches the
 * boss and does not run the base Start.
 */
using UnityEngine;

public class TeslaCoilWeaponScript : WeaponScript
{
	new public AudioClip idleSound;
	new public AudioClip hitSound;
	
	public GameObject spark;
	public Transform lightningStart;
	public LineRenderer lightningLine;
	
	public LineRenderer []branches;
	public float []hitCoolDown;
	
	public int totalSkipCounter;
	public int totalShotCounter;
	
	public int numNodes;
	public float shootDistance;
	
	public float idleCoolDown;
	public float noice;
	
	BossScript boss;
	
	int skipCounter;
	int shotCounter;
	
	bool isShooting = false;
	
	public GameObject OverloadPS = null;
	
	protected override void Start()
	{
		boss = BossScript.GetBossObject();
	}
	
	protected override void Update()
	{
		if(!isDestroied)
		{
			// hitCoolDown is indexed in step with branches, so it needs at least as many entries.
			for(int i = 0; i < branches.Length; i++)
			{
				if(hitCoolDown[i] > 0)
				{
					hitCoolDown[i] -= Time.deltaTime;
				}
				else
				{
					branches[i].SetPosition(0, lightningStart.position);
					// The endpoint lies shootDistance beyond the boss, on the side away from the
					// coil. For example, with the start at (0,0), the boss at (10,0) and
					// shootDistance 5, the direction (-1,0) is flipped and scaled to (5,0), giving
					// (15,0). The z value is then replaced with a random value between -noice/2
					// and noice/2.
					Vector3 point = lightningStart.position - boss.bossObject.transform.position;
					point.Normalize();
					point *= -shootDistance;
					point += boss.bossObject.transform.position;
					point.z = Random.value * noice - noice/2;
					branches[i].SetPosition(1, point);
				}
			}
		}
	}
	
	protected override void OnDestroy()
	{
		base.OnDestroy();
	}
	
	void ElectricIdle(string iClipName, int iInstanceID)
	{
		SoundManager.PlaySound(idleSound, gameObject, false);
	}
	
	void CreateSpark(Vector3 iPosition)
	{
		Instantiate(spark, iPosition, Quaternion.identity);
	}
	
	public void Overload()
	{
		//stop generation of particles.
		OverloadPS.particleEmitter.emit = false;
		
	}

}
