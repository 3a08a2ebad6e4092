// Stand-in for the LWF plug-in's LWFSprite: a Flash-style animation player that remembers which clip and frames it plays,
// runs them at 30 frames a second, and tells its finish listeners when a clip played once reaches its timeline's next stop.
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
	public bool isPlaying;
	public int currentFrame;
	/// <summary>The frames where the movie's timeline stops; a clip played once ends at the next one.</summary>
	public int[] stopFrames = new int[0];
	private float frameTime;
	private AnimationCompleteDelegate finishFrameListeners;

	public void PlayClip(int iFrame)
	{
		startFrame = iFrame;
		endFrame = iFrame;
		foreach (int stop in stopFrames)
			if (stop > iFrame && (endFrame == iFrame || stop < endFrame))
				endFrame = stop;
		Play(false);
	}

	public void PlayLoopDirectFrame(int iStartFrame, int iEndFrame)
	{
		startFrame = iStartFrame;
		endFrame = iEndFrame;
		Play(true);
	}

	private void Play(bool iLoop)
	{
		currentFrame = startFrame;
		frameTime = 0;
		isLooping = iLoop;
		isPlaying = true;
	}

	protected virtual void Update()
	{
		if (!isPlaying)
			return;
		for (frameTime += Time.deltaTime * 30 * movie.speed; frameTime >= 1; frameTime--)
		{
			if (++currentFrame < endFrame)
				continue;
			if (isLooping)
				currentFrame = startFrame;
			else
			{
				isPlaying = false;
				if (finishFrameListeners != null)
					finishFrameListeners(startFrame, endFrame);
				return;
			}
		}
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
