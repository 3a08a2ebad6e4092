using UnityEngine;

public class DraggableObject : MonoBehaviour
{
    public delegate void DraggingObjectDelegate(bool iIsBeingDragged);
    public delegate void TouchDelegate();
    public TouchDelegate touchBeganDelegate, touchDraggedDelegate, touchEndedDelegate;
    private Rigidbody draggedBody;

    public bool isDraggable;
    public bool isBeingDragged;
    /// <summary>
    /// The joint and dragger object are private, so outside code drives a drag through touchBegan,
    /// touchMoved and touchEnded.
    /// </summary>
    private SpringJoint springJoint;
    private GameObject dragger;
    public GameObject draggedObject;
    public float SPRING_MULTIPLIER;
    public bool attachToCenterOfMass;
    public float MAX_FORCE;
    public bool canFlick;
    protected bool flickExpired;
    protected float MAX_FLICK_TIME;
    public Collider colliderToDisable;
    public DraggingObjectDelegate draggingObjectDelegate;

    /// <summary>
    /// Each flag pair goes with the array after it: emmiters for the emitter flags,
    /// audioGameObjects for the audio flags.
    /// </summary>
    public bool animateEmmiters;
    public bool turnEmmiterOn;
    public GameObject[] emmiters;
    public bool animateAudio;
    public bool turnAudioOn;
    public GameObject[] audioGameObjects;

    protected float resetTouchTime;
    protected float resetTouchTimer;

    protected virtual void Start()
    {
        if (draggedObject == null)
            draggedObject = gameObject;
        draggedBody = draggedObject.rigidbody;
    }

    /// <summary>
    /// A finger held still longer than MAX_FLICK_TIME lets go without a flick.
    /// </summary>
    protected virtual void Update()
    {
        if (!isBeingDragged)
            return;
        resetTouchTimer += Time.deltaTime;
        flickExpired = resetTouchTimer > MAX_FLICK_TIME;
    }

    private void OnDestroy()
    {
        destryoDragger();
    }

    /// <summary>
    /// The finger takes hold of the object with a spring from where it touched (or from its centre)
    /// to a kinematic dragger under the finger.
    /// </summary>
    public virtual void touchBegan(Vector3 iPosition)
    {
        if (!isDraggable || draggedBody == null)
            return;
        destryoDragger();
        dragger = new GameObject("Dragger");
        dragger.transform.position = iPosition;
        dragger.AddComponent<Rigidbody>().isKinematic = true;
        springJoint = draggedObject.AddComponent<SpringJoint>();
        springJoint.connectedBody = dragger.rigidbody;
        springJoint.spring = SPRING_MULTIPLIER * draggedBody.mass;
        springJoint.anchor = attachToCenterOfMass ? Vector3.zero : draggedObject.transform.InverseTransformPoint(iPosition);
        if (colliderToDisable != null)
            colliderToDisable.enabled = false;
        resetTouchTimer = 0;
        flickExpired = false;
        SetObjectBeingDragged(true);
        if (touchBeganDelegate != null)
            touchBeganDelegate();
    }

    /// <summary>
    /// The dragger follows the finger and the spring pulls the object after it, with at most
    /// MAX_FORCE.
    /// </summary>
    public virtual void touchMoved(Vector3 iPosition)
    {
        if (dragger == null)
            return;
        dragger.transform.position = iPosition;
        Vector3 force = (iPosition - draggedObject.transform.TransformPoint(springJoint.anchor)) * springJoint.spring;
        draggedBody.AddForce(Vector3.ClampMagnitude(force, MAX_FORCE));
        resetTouchTimer = 0;
        flickExpired = false;
        if (touchDraggedDelegate != null)
            touchDraggedDelegate();
    }

    /// <summary>
    /// Letting go drops the spring; a quick release flicks the object on along the finger's pull.
    /// </summary>
    public virtual void touchEnded(Vector3 iPosition, bool iCanFlick)
    {
        if (dragger == null)
            return;
        if (iCanFlick && !flickExpired)
        {
            Vector3 pull = iPosition - draggedObject.transform.TransformPoint(springJoint.anchor);
            draggedBody.AddForce(Vector3.ClampMagnitude(pull * springJoint.spring, MAX_FORCE), ForceMode.Impulse);
        }
        destryoDragger();
        if (colliderToDisable != null)
            colliderToDisable.enabled = true;
        SetObjectBeingDragged(false);
        if (touchEndedDelegate != null)
            touchEndedDelegate();
    }

    public virtual void touchEnded(Vector3 iPosition)
    {
        touchEnded(iPosition, canFlick);
    }

    public virtual void destryoDragger()
    {
        if (springJoint != null)
            Destroy(springJoint);
        if (dragger != null)
            Destroy(dragger);
        springJoint = null;
        dragger = null;
    }

    /// <summary>
    /// Tells the listeners, and turns the emitters and sounds on or off with the drag as set.
    /// </summary>
    private void SetObjectBeingDragged(bool iIsBeingDragged)
    {
        isBeingDragged = iIsBeingDragged;
        if (draggingObjectDelegate != null)
            draggingObjectDelegate(iIsBeingDragged);
        if (animateEmmiters)
            foreach (GameObject emmiter in emmiters)
                emmiter.GetComponent<ParticleSystem>().enableEmission = iIsBeingDragged == turnEmmiterOn;
        if (animateAudio)
            foreach (GameObject audioGameObject in audioGameObjects)
            {
                if (iIsBeingDragged == turnAudioOn)
                    audioGameObject.audio.Play();
                else
                    audioGameObject.audio.Stop();
            }
    }
}
