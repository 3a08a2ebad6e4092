using UnityEngine;

public class FollowTransformScript : MonoBehaviour
{
    /// <summary>
    /// Private and not serialized, so only code can set it, for example through SetFollowTransform.
    /// </summary>
    private Transform followTransform;
    public bool followX;
    public bool followY;
    public bool needToSlerp;
    public float slerpAmount;

    private void Start()
    {
    }

    public void SetFollowTransform(Transform iTransform)
    {
        followTransform = iTransform;
    }

    /// <summary>
    /// Copies the followed transform's x and y, at once or a slerpAmount share each frame.
    /// </summary>
    private void Update()
    {
        if ( followTransform == null )
            return;
        Vector3 target = transform.position;
        if ( followX )
            target.x = followTransform.position.x;
        if ( followY )
            target.y = followTransform.position.y;
        transform.position = needToSlerp ? Vector3.Slerp(transform.position, target, slerpAmount) : target;
    }
}
