using UnityEngine;

public class DraggableObject : MonoBehaviour
{
    public delegate void DraggingObjectDelegate(bool iIsBeingDragged);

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
    }

    protected virtual void Update()
    {
    }

    private void OnDestroy()
    {
    }

    public virtual void touchBegan(Vector3 iPosition)
    {
    }

    public virtual void touchMoved(Vector3 iPosition)
    {
    }

    public virtual void touchEnded(Vector3 iPosition, bool iCanFlick)
    {
    }

    public virtual void touchEnded(Vector3 iPosition)
    {
    }

    public virtual void destryoDragger()
    {
    }

    private void SetObjectBeingDragged(bool iIsBeingDragged)
    {
    }
}
