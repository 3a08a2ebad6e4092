// Stand-in for 2D Toolkit's animated sprite: it plays its clip once over clipTime and then tells its listener.
using UnityEngine;

public class tk2dAnimatedSprite : tk2dSprite
{
	public delegate void AnimationCompleteDelegate(tk2dAnimatedSprite iSprite, int iClipId);

	public AnimationCompleteDelegate animationCompleteDelegate;
	public float clipTime = 0.5f;
	public bool isPlaying { get; private set; }
	public int frame { get; private set; }
	private float playedTime;

	public void Play()
	{
		isPlaying = true;
		playedTime = 0f;
	}

	public void StopAndResetFrame()
	{
		isPlaying = false;
		frame = 0;
	}

	private void Update()
	{
		if (!isPlaying)
			return;
		playedTime += Time.deltaTime;
		frame++;
		if (playedTime >= clipTime)
		{
			isPlaying = false;
			if (animationCompleteDelegate != null)
				animationCompleteDelegate(this, 0);
		}
	}
}
