/*
 * A MonoBehaviour whose Start and Update are empty; adding it only adds the component.
 */
using UnityEngine;

public class Dummy : MonoBehaviour
{
    private void Start()
    {
    }

    private void Update()
    {
    }
}
