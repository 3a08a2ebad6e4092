/*
 * Base MonoBehaviour that drives a GenericLWFSprite. Awake moves the object to z = 0 unless
 * overridePos is set, and disables the component when no sprite is connected; otherwise it hears
 * when the sprite's animations complete. Play and Stop
 * forward to the sprite, with Play passing the looped flag. All hooks are virtual so subclasses
 * can extend them.
 */
using UnityEngine;

/// <summary>
/// Class representing a generic script that plays and stops an LWF sprite animation.
/// </summary>
public class GenericLWFScript : MonoBehaviour
{


    /// <summary>
    /// Reference to the sprite component. This is null by default, so remember to connect it either in the editor or at Start
    /// </summary>
    public GenericLWFSprite lwfSprite;
	/// <summary>
	/// When true, Awake leaves the transform's position untouched.
	/// </summary>
	public bool overridePos = false ;
	/// <summary>
	/// Read on every PlayAnimation call, so changing it affects the next play, not one already
	/// running.
	/// </summary>
	public bool looped = false;


    /// <summary>
    /// Initialization of variables that need to be done when the game initializes.
    /// </summary>
    protected virtual void Awake()
    {
        // Vector3 is a struct, so the position is copied, edited and assigned back. For example,
        // (3, 2, -5) becomes (3, 2, 0).
        Vector3 position;
		if(!overridePos)
		{
			position = this.transform.position;
			position.z = 0;
			this.transform.position = position;
		}


        if (lwfSprite == null)
        {
            Debug.LogError("No sprite connected to LWF script");
            // Disabling stops Unity from calling this component's per-frame callbacks. It does not
            // block direct method calls.
            enabled = false;
        }
        else
            lwfSprite.lwf.AddFrameEventListener(AnimationCompleteHandler);
    }
	
	public virtual void PlayAnimation()
	{
		 lwfSprite.PlayAnimation(looped);
		 
	}
	
    public virtual void StopAnimation()
    {
        lwfSprite.StopAnimation();
    }

	/// <summary>
	/// The handler is told each time a played animation completes.
	/// </summary>
	public void RegisterAnimationCompleteDelegate(LWFSprite.LWFAnimationCompleteDelegate iHandler)
	{
		lwfSprite.AnimationCompleteDelegate += iHandler;
	}
	
	/// <summary>
	/// This function gets called whenever an animation completes and now LWF agnostic
	/// </summary>
	/// <param name="startFrame">start frame that got complete</param>
	/// <param name="endFrame">end frame that got complete</param>
	protected virtual void AnimationCompleteHandler(int startFrame, int endFrame)
	{
		
	}
	
	/// <summary>
	/// OnDestroy function called automatically by Unity
	/// </summary>
    protected virtual void OnDestroy()
    {
		if(lwfSprite != null) lwfSprite.lwf.RemoveFrameEventListener(AnimationCompleteHandler);
    }
	
	
}
