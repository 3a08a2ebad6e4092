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

    private void Update()
    {
    }
}
