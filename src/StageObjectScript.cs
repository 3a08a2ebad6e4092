using UnityEngine;

/// <summary>
/// Base for touchable stage objects. Every hook is an empty virtual for subclasses to fill in.
/// </summary>
public class StageObjectScript : MonoBehaviour {
	
	protected const float MAX_SWIPE_TIME = 0.3f;
	protected const float MAX_SWIPE_DISTANCE = 0.005f;
	protected const float SWIPE_NORMALIZE_FACTOR = 40f;
	
	protected Transform theTransform;
	
	/// <summary>
	/// StageObjectLWFScript sets this false while a looped animation plays and true after
	/// StopAnimation.
	/// </summary>
	public bool canClick;
	private bool isClicking;
	
	public bool canSwipe;
	protected float swipeTimer;
	
	public bool canApplyStageObject;
	public bool canHaveRemains;
	
	protected virtual void Awake()
	{
	}
	
	protected virtual void Start()
	{
	}
	
	protected virtual void Update()
	{
	}
	
	public virtual void TouchAction(GameObject iTouchedGO, Vector3 iBeganPos, Vector3 iCurrentPos, TouchType iTouchType)
	{
	}
	
	protected virtual void ClickAction(Vector3 iBeganPos, Vector3 iCurrentPos)
	{
	}
	
	protected virtual void SwipeAction(Vector2 iSwipeNormalizedDirection, float iSwipeForce)
	{
	}
	
	protected virtual void ApplyStageObjectAction(GameObject iTouchedStageObject)
	{
	}
}
