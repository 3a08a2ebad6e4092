/*
 * Exposes a no-argument delegate type and public settings, an overlap radius and a check time, for
 * an object that may stray too far from a parent collider. Two InitScript overloads take that
 * collider, a handler and an auto-destroy flag, with the radius optional.
 */
using UnityEngine;

public class DestroyIfTooFarFromParentScript : MonoBehaviour
{
    public delegate void DestroyIfTooFarDelegate();

    protected Collider parentCollider;
    public DestroyIfTooFarDelegate destroyIfTooFarDelegate;
    public float overlapRadius;
    public float checkInTime;
    private bool destroyAutomatically;
    private DestroyIfTooFarDelegate destroyIfTooFarHandler;

    public void InitScript(Collider iParentCollider, DestroyIfTooFarDelegate iDestroyIfTooFarHandler, bool iDestroyAutomatically, float iOverlapRadius)
    {
    }

    public void InitScript(Collider iParentCollider, DestroyIfTooFarDelegate iDestroyIfTooFarHandler, bool iDestroyAutomatically)
    {
    }

    private void OnDestroy()
    {
    }
}
