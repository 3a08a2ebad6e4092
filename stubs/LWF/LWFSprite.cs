// Stand-in for the LWF plug-in's LWFSprite: a Flash-style animation player that remembers which clip and frames it plays.
using UnityEngine;

public class LWFSprite : MonoBehaviour
{
	public delegate void AnimationCompleteDelegate(int iStartFrame, int iEndFrame);

	public LWFMovieClip movie = new LWFMovieClip("_root");
	public bool visible = true;
	public Color color = Color.white;
	public int startFrame;
	public int endFrame;
	public bool isLooping;
	private AnimationCompleteDelegate finishFrameListeners;

	public void PlayClip(int iFrame)
	{
		startFrame = iFrame;
		endFrame = iFrame;
		isLooping = false;
	}

	public void PlayLoopDirectFrame(int iStartFrame, int iEndFrame)
	{
		startFrame = iStartFrame;
		endFrame = iEndFrame;
		isLooping = true;
	}

	public void ChangeCurrentFrame(int iFrame)
	{
		PlayClip(iFrame);
	}

	public void StartLoopAnimation(int iStartFrame, int iEndFrame)
	{
		PlayLoopDirectFrame(iStartFrame, iEndFrame);
	}

	protected virtual void Update()
	{
	}

	public void AddFinishFrameNotifyListener(AnimationCompleteDelegate iListener)
	{
		finishFrameListeners += iListener;
	}

	public void RemoveFinishFrameNotifyListener(AnimationCompleteDelegate iListener)
	{
		finishFrameListeners -= iListener;
	}
}
