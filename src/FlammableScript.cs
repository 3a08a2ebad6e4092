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
    /// Static, so one count is shared by every flammable object; it starts at 0 once per scripting
    /// domain load, not once per scene.
    /// </summary>
    private static int AudiosourceNum = 0;

    private AudioSource source;
    private bool PlayingSound;

    /// <summary>
    /// Only this class can set isOnFire.
    /// </summary>
    public bool isOnFire
    {
        get;
        private set;
    }

    private void Awake()
    {
    }

    public void SetOnFire()
    {
    }

    public void SpreadFire()
    {
    }

    public static void StartFire(Vector3 pos, float radius)
    {
    }

    public void PutOutFire()
    {
    }

    private void DestroyWeaponHandler(WeaponScript script)
    {
    }

    private void DestroyObject()
    {
    }
}
