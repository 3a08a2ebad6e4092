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
    }

    private void Update()
    {
    }
}
