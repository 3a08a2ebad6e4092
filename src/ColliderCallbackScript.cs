/*
 * Passes this object's six Unity collision and trigger messages on to public Action fields, so
 * other code can react to this collider's contacts without a script of its own here. Each message
 * is forwarded only when its field is set. Assigning with = replaces an earlier listener, while +=
 * chains them.
 */
using System;
using UnityEngine;

public class ColliderCallbackScript : MonoBehaviour
{
    public Action<Collision> OnCollisionEnterCallback;
    public Action<Collision> OnCollisionStayCallback;
    public Action<Collision> OnCollisionExitCallback;
    /// <summary>
    /// Trigger callbacks get the other Collider; collision callbacks get a Collision with the
    /// contact data.
    /// </summary>
    public Action<Collider> OnTriggerEnterCallback;
    public Action<Collider> OnTriggerStayCallback;
    public Action<Collider> OnTriggerExitCallback;

    protected void OnCollisionEnter(Collision iCollision)
    {
        if (OnCollisionEnterCallback != null)
            OnCollisionEnterCallback(iCollision);
    }

    protected void OnCollisionStay(Collision iCollision)
    {
        if (OnCollisionStayCallback != null)
            OnCollisionStayCallback(iCollision);
    }

    protected void OnCollisionExit(Collision iCollision)
    {
        if (OnCollisionExitCallback != null)
            OnCollisionExitCallback(iCollision);
    }

    protected void OnTriggerEnter(Collider iCollider)
    {
        if (OnTriggerEnterCallback != null)
            OnTriggerEnterCallback(iCollider);
    }

    protected void OnTriggerStay(Collider iCollider)
    {
        if (OnTriggerStayCallback != null)
            OnTriggerStayCallback(iCollider);
    }

    protected void OnTriggerExit(Collider iCollider)
    {
        if (OnTriggerExitCallback != null)
            OnTriggerExitCallback(iCollider);
    }
}
