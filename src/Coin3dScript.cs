using UnityEngine;

public class Coin3dScript : MonoBehaviour
{
    /// <summary>
    /// Set in the Inspector; a prefab that leaves it unset gets 0.
    /// </summary>
    public float speed;

    private void Start()
    {
    }

    /// <summary>
    /// The coin spins about its upright axis at its speed.
    /// </summary>
    private void Update()
    {
        transform.Rotate(0, speed * Time.deltaTime, 0);
    }
}
