using UnityEngine;
using System.Collections;

public class FireworkDisplay : MonoBehaviour
{
    public GameObject[] fireWorks;
    public AudioClip[] explosionSounds;
    public float spreadX;
    public float spreadY;
    /// <summary>
    /// These are Inspector values; any left unset are 0.
    /// </summary>
    public float pauseBetween;

    /// <summary>
    /// The show: each firework in turn bursts at a random point within the spread around this
    /// object, with one of the explosion sounds, pauseBetween apart.
    /// </summary>
    private IEnumerator Start()
    {
        foreach (GameObject firework in fireWorks)
        {
            Vector3 offset = new Vector3(Random.Range(-spreadX, spreadX), Random.Range(-spreadY, spreadY), 0);
            WeaponManagerHandler.RegisterMiscGO((GameObject)Instantiate(firework, transform.position + offset, Quaternion.identity));
            if (explosionSounds.Length > 0)
                SoundManager.PlaySound(explosionSounds[Random.Range(0, explosionSounds.Length)], gameObject, false);
            yield return new WaitForSeconds(pauseBetween);
        }
    }
}
