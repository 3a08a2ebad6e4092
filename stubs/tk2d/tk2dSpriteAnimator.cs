// Stand-in for 2D Toolkit's sprite animator: it knows whether it plays.
using UnityEngine;

public class tk2dSpriteAnimator : MonoBehaviour
{
	public bool isPlaying;

	public void Play()
	{
		isPlaying = true;
	}

	public void Stop()
	{
		isPlaying = false;
	}
}
