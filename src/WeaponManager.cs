using UnityEngine;

/// <summary>
/// Base of every weapon's manager. Its static BossDeathDelegate tells the rest of the game that
/// the boss died, by which weapon and on which body part.
/// A manager takes the touches on the playfield while its weapon is selected: by default a tap
/// creates a weapon at launchOffset from the touched point and sends it there, and a swipe throws
/// one from where the finger began along the swipe.
/// </summary>
public class WeaponManager : MonoBehaviour
{
	public delegate void BossDeathCallback(bool iIsDramaticKill, WeaponID iWeaponID, BodyPart iBodyPart, bool iHadCrown);
	public static BossDeathCallback BossDeathDelegate;

	/// <summary>
	/// A touch that moves less than this between its start and end is a tap.
	/// </summary>
	const float TAP_DISTANCE = 0.3f;
	/// <summary>
	/// The stages' side walls stand about this far from the middle (StageScript.Awake): a tapped weapon
	/// that would be made beyond one is made on the tap's other side.
	/// </summary>
	const float SIDE_WALL_X = 9;

	public WeaponID weaponID;
	public WeaponLevel weaponLevel;
	public GameObject weaponPrefab;
	/// <summary>
	/// Weapons that stay in play (stuck, standing) go to the handler's permanent list, others to its
	/// temporary list.
	/// </summary>
	public bool isPermanentWeapon;
	public float[] launchForce = { 10 };
	public Vector3 launchOffset = new Vector3(0, -3, 0);
	public int currentWeaponCount;
	public int[] maximumCount;
	public bool maxCountPreventsCreation;
	public bool disablePlaySceneDragging;
	public float swipeTimer;
	public AudioClip spawnSound;

	protected virtual void Awake()
	{
	}

	protected virtual void Start()
	{
	}

	protected virtual void Update()
	{
		swipeTimer += Time.deltaTime;
	}

	protected virtual void OnDestroy()
	{
	}

	public virtual void InitWeaponManager(WeaponID iWeaponID)
	{
		weaponID = iWeaponID;
		ReselectWeaponManager();
	}

	/// <summary>
	/// The weapon is chosen again: it takes its level anew, as it may have been upgraded meanwhile.
	/// </summary>
	public virtual void ReselectWeaponManager()
	{
		weaponLevel = GameModel.instance.weaponModel.allWeaponInfo[weaponID].weaponLevel;
		// A weapon that lives on the manager's object or its children (a slashed one, the whip) is of this kind, level and skin.
		SetWeaponLevelAndSkin(gameObject);
	}

	/// <summary>
	/// Every script of the weapon, its parts in its children too, is of this kind and level, and
	/// every customization sprite of it wears the weapon's skin.
	/// </summary>
	protected void SetWeaponLevelAndSkin(GameObject iWeaponGO)
	{
		foreach ( WeaponScript weaponScript in iWeaponGO.GetComponentsInChildren<WeaponScript>(true) )
		{
			weaponScript.weaponID = weaponID;
			weaponScript.weaponLevel = (int)weaponLevel;
		}
		foreach ( WeaponCustomizationSprite sprite in iWeaponGO.GetComponentsInChildren<WeaponCustomizationSprite>(true) )
			sprite.SetSkin(GameModel.instance.weaponModel.allWeaponInfo[weaponID].skinID);
	}

	public virtual void WeaponManagerAction(GameObject iTouchedGO, Vector3 iBeganPos, Vector3 iEndedPos, TouchType iTouchType)
	{
		if ( iTouchType != TouchType.Ended || weaponPrefab == null )
			return;
		bool isTap = Vector3.Distance(iBeganPos, iEndedPos) < TAP_DISTANCE;
		Vector3 offset = launchOffset;
		if ( Mathf.Abs(iEndedPos.x + offset.x) > SIDE_WALL_X )
			offset.x = -offset.x;
		WeaponScript weaponScript = CreateWeapon(isTap ? iEndedPos + offset : iBeganPos);
		if ( weaponScript != null )
			LaunchWeapon(weaponScript, isTap ? -offset : iEndedPos - iBeganPos, launchForce[Mathf.Min((int)weaponLevel, launchForce.Length - 1)], isTap);
	}

	/// <summary>
	/// A new weapon of this kind at that point, counted and kept in the handler's lists; none while
	/// the level's maximum is reached and the maximum prevents creation.
	/// </summary>
	protected WeaponScript CreateWeapon(Vector3 iPosition)
	{
		if ( maxCountPreventsCreation && maximumCount != null && currentWeaponCount >= maximumCount[(int)weaponLevel] )
			return null;
		GameObject weaponGO = (GameObject)Instantiate(weaponPrefab, iPosition, weaponPrefab.transform.rotation);
		if ( isPermanentWeapon )
			WeaponManagerHandler.RegisterPermanentWeaponGO(weaponGO);
		else
			WeaponManagerHandler.RegisterTemporaryWeaponGO(weaponGO);
		WeaponScript weaponScript = weaponGO.GetComponentInChildren<WeaponScript>();
		SetWeaponLevelAndSkin(weaponGO);
		weaponScript.destroyedDelegate += DestroyWeaponHandler;
		weaponScript.InitWeaponScript(iPosition, (int)weaponLevel);
		currentWeaponCount++;
		if ( spawnSound != null )
			SoundManager.PlaySound(spawnSound, weaponGO, false);
		return weaponScript;
	}

	/// <summary>
	/// Throws the weapon along the vector at the launch speed.
	/// </summary>
	protected virtual void LaunchWeapon(WeaponScript iWeaponScript, Vector3 iLaunchVector, float iLaunchForce, bool iTapToAutoAim)
	{
		iWeaponScript.Launch(iLaunchVector.normalized * iLaunchForce, iTapToAutoAim);
	}

	protected virtual void DestroyWeaponHandler(WeaponScript iWeaponScript)
	{
		currentWeaponCount--;
	}

	/// <summary>
	/// Without a boss in play (a weapon shown on its own), one shot at a time; nothing to do here.
	/// </summary>
	protected void ActivateSingleFire(int iShots, int iInterval)
	{
	}
}
