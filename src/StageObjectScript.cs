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
		theTransform = transform;
	}
	
	protected virtual void Start()
	{
	}
	
	protected virtual void Update()
	{
		swipeTimer += Time.deltaTime;
	}
	
	/// <summary>
	/// A touch that ends where it began clicks the object, a quick one that moved swipes it, and
	/// either applies the object to what was touched; each as the object's flags allow.
	/// </summary>
	public virtual void TouchAction(GameObject iTouchedGO, Vector3 iBeganPos, Vector3 iCurrentPos, TouchType iTouchType)
	{
		if (iTouchType == TouchType.Began)
		{
			swipeTimer = 0;
			isClicking = canClick;
			return;
		}
		if (iTouchType != TouchType.Ended)
			return;
		Vector3 move = iCurrentPos - iBeganPos;
		if (isClicking && move.magnitude < MAX_SWIPE_DISTANCE)
			ClickAction(iBeganPos, iCurrentPos);
		else if (canSwipe && swipeTimer <= MAX_SWIPE_TIME && move.magnitude >= MAX_SWIPE_DISTANCE)
			SwipeAction(((Vector2)move).normalized, move.magnitude * SWIPE_NORMALIZE_FACTOR);
		if (canApplyStageObject)
			ApplyStageObjectAction(iTouchedGO);
		isClicking = false;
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
