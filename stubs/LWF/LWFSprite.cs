// Stand-in for the LWF plug-in's LWFSprite: a Flash-style animation player that remembers which clip and frames it plays,
// runs them at 30 frames a second, and tells its finish listeners when a clip played once reaches its timeline's next stop.
// A movie set to play on start plays once through from its first update, as a loaded LWF movie runs from its first frame.
using UnityEngine;

public class LWFSprite : MonoBehaviour
{
	public delegate void LWFAnimationCompleteDelegate(int iStartFrame, int iEndFrame);

	/// <summary>Told when a whole animation played once ends.</summary>
	public LWFAnimationCompleteDelegate AnimationCompleteDelegate;
	public LWF lwf = new LWF();
	/// <summary>The movie's last frame; PlayAnimation plays the frames before it.</summary>
	public int totalFrames;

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
	public bool playOnStart;
	/// <summary>The movie's frame labels and the frame each stands at.</summary>
	public string[] labels = new string[0];
	public int[] labelFrames = new int[0];
	private bool hasStarted;
	private float frameTime;
	private LWFAnimationCompleteDelegate finishFrameListeners;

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

	public void ChangeCurrentFrame(int iFrame)
	{
		PlayClip(iFrame);
	}

	public void StartLoopAnimation(int iStartFrame, int iEndFrame)
	{
		PlayLoopDirectFrame(iStartFrame, iEndFrame);
	}

	/// <summary>Plays the whole movie, once or looped.</summary>
	public void PlayAnimation(bool iLoop)
	{
		startFrame = 0;
		endFrame = totalFrames;
		Play(iLoop);
	}

	/// <summary>Plays from the frame of that label to the timeline's next stop; an unknown label plays nothing.</summary>
	public void gotoAndPlay(string iLabel)
	{
		int index = System.Array.IndexOf(labels, iLabel);
		if (index >= 0)
			PlayClip(labelFrames[index]);
	}

	public void StopAnimation()
	{
		isPlaying = false;
	}

	/// <summary>A looped animation plays on to its end, then stops.</summary>
	public void StopLoopAnimation()
	{
		isLooping = false;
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
		if (playOnStart && !hasStarted)
			PlayAnimation(false);
		hasStarted = true;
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
				if (AnimationCompleteDelegate != null)
					AnimationCompleteDelegate(startFrame, endFrame);
				lwf.FireFrameEvent(startFrame, endFrame);
				return;
			}
		}
	}

	public void AddFinishFrameNotifyListener(LWFAnimationCompleteDelegate iListener)
	{
		finishFrameListeners += iListener;
	}

	public void RemoveFinishFrameNotifyListener(LWFAnimationCompleteDelegate iListener)
	{
		finishFrameListeners -= iListener;
	}
}

/// <summary>The LWF movie behind a sprite: it tells its frame-event listeners when a clip ends.</summary>
public class LWF
{
	private LWFSprite.LWFAnimationCompleteDelegate frameEventListeners;

	public void AddFrameEventListener(LWFSprite.LWFAnimationCompleteDelegate iListener)
	{
		frameEventListeners += iListener;
	}

	public void RemoveFrameEventListener(LWFSprite.LWFAnimationCompleteDelegate iListener)
	{
		frameEventListeners -= iListener;
	}

	internal void FireFrameEvent(int iStartFrame, int iEndFrame)
	{
		if (frameEventListeners != null)
			frameEventListeners(iStartFrame, iEndFrame);
	}
}
