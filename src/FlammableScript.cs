/*
 * Makes an object catch fire once. It spawns a child fire effect and plays a looped burning sound
 * while fewer than AUDIOSOURCE_MAX such sounds play across all instances. It spreads fire to
 * nearby flammables on a repeating timer, and after burnTimeUntilDestroy either explodes its
 * weapon or destroys itself. PutOutFire cancels both timers, removes the effect and frees the
 * sound slot. It also runs when an attached weapon reports being destroyed.
 */
using UnityEngine;

public class FlammableScript : MonoBehaviour
{
    public float objectRadius;
    public float spreadFireDistance;
    public float spreadFireCooldown;
    public int fireAmount;
    public float burnTimeUntilDestroy;
    public bool DoExplosionInsteadOfDestroy;
    public GameObject FirePrefab;
    public delegate void OnFireDelegate();
    public OnFireDelegate onFireDelegate;
    public AudioClip FireBurningSound;
    private const int AUDIOSOURCE_MAX = 20;
    private const float MAX_VOLUME_AT_RADIUS = 0.5f;

    /// <summary>
    /// Shared by all instances; it rises when a burning sound starts and falls only when PutOutFire
    /// stops one.
    /// </summary>
    private static int AudiosourceNum = 0;

    private AudioSource source;
    private bool PlayingSound;

    public bool isOnFire
    {
        get;
        private set;
    }

    private GameObject fire;

    /// <summary>
    /// A weapon that burns puts its fire out when it is destroyed.
    /// </summary>
    private void Awake()
    {
        WeaponScript weaponScript = GetComponent<WeaponScript>();
        if (weaponScript != null)
            weaponScript.destroyedDelegate += DestroyWeaponHandler;
    }

    /// <summary>
    /// Catches fire once: shows its fire, plays the burning sound while there are sources to spare,
    /// spreads the fire every spreadFireCooldown, and after burnTimeUntilDestroy is destroyed or
    /// explodes.
    /// </summary>
    public void SetOnFire()
    {
        if (isOnFire)
            return;
        // Set before anything else, so colliders reached again while spreading see it burning and
        // skip it.
        isOnFire = true;
        if (FirePrefab != null)
        {
            fire = (GameObject)Instantiate(FirePrefab, transform.position, Quaternion.identity);
            fire.transform.parent = transform;
        }
        if (FireBurningSound != null && AudiosourceNum < AUDIOSOURCE_MAX)
        {
            source = gameObject.AddComponent<AudioSource>();
            source.clip = FireBurningSound;
            source.loop = true;
            // For example, radius 2 gives 0.5/2 = 0.25, while any radius up to 0.5 gives 1; muting
            // is read only at ignition.
            source.volume = GameModel.isMuted ? 0 : MAX_VOLUME_AT_RADIUS / Mathf.Max(objectRadius, MAX_VOLUME_AT_RADIUS);
            source.Play();
            AudiosourceNum++;
            PlayingSound = true;
        }
        if (onFireDelegate != null)
            onFireDelegate();
        // Invoked by name, so SpreadFire and DestroyObject must keep these names.
        InvokeRepeating("SpreadFire", spreadFireCooldown, spreadFireCooldown);
        Invoke("DestroyObject", burnTimeUntilDestroy);
    }

    public void SpreadFire()
    {
        // The reach is measured from the centre: the object's own radius plus the spread distance.
        StartFire(transform.position, objectRadius + spreadFireDistance);
    }

    /// <summary>
    /// Sets alight every flammable thing within the radius that is not burning yet.
    /// </summary>
    public static void StartFire(Vector3 pos, float radius)
    {
        foreach (Collider nearCollider in Physics.OverlapSphere(pos, radius))
        {
            // GetComponentInParent also finds the script on a collider's parents, so a
            // multi-collider object is set alight once.
            FlammableScript flammable = nearCollider.GetComponentInParent<FlammableScript>();
            if (flammable != null && !flammable.isOnFire)
                flammable.SetOnFire();
        }
    }

    public void PutOutFire()
    {
        isOnFire = false;
        // CancelInvoke stops both the spreading and the pending destruction, and isOnFire is
        // cleared, so the object can catch fire again.
        CancelInvoke();
        if (fire != null)
            Destroy(fire);
        if (PlayingSound)
        {
            source.Stop();
            AudiosourceNum--;
            PlayingSound = false;
        }
    }

    private void DestroyWeaponHandler(WeaponScript script)
    {
        PutOutFire();
    }

    private void DestroyObject()
    {
        // The fire is put out first so the sound slot is freed before the object explodes or is
        // destroyed.
        PutOutFire();
        WeaponScript weaponScript = GetComponent<WeaponScript>();
        if (DoExplosionInsteadOfDestroy && weaponScript != null)
            weaponScript.DoExplosion(transform.position);
        else
            Destroy(gameObject);
    }
}
