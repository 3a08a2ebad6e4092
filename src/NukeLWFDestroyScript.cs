/*
 * Destroys its game object when its LWF sprite reports the finish frame; an object without an
 * LWFSprite is never destroyed by this script.
 */
using UnityEngine;

public class NukeLWFDestroyScript : MonoBehaviour 
{

	private LWFSprite lwfSprite;

	// Use this for initialization
	void Start () 
	{
		lwfSprite = GetComponent<LWFSprite>();

		if ( lwfSprite != null )
		{
			lwfSprite.AddFinishFrameNotifyListener(KillMe);
		}
	}	
	
	void KillMe(int startFrame, int endFrame)
	{
			Destroy(this.gameObject);
	}
}
