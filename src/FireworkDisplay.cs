using UnityEngine;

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

    private void Start()
    {
    }
}
