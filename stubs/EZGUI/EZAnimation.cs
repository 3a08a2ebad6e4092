// Stand-in for EZ GUI's EZAnimation: the easing kinds and completion callback that UI tweens name, and
// PlayReverse, which only remembers that the animation now runs backwards (nothing is drawn).
using UnityEngine;

public class EZAnimation : Component
{
	public delegate void CompletionDelegate(EZAnimation iAnimation);

	public bool isPlayingReverse;
	public void PlayReverse() => isPlayingReverse = true;

	public enum EASING_TYPE
	{
		NONE,
		Default,
		Linear,
		QuadraticIn,
		QuadraticOut,
		QuadraticInOut,
		BackIn,
		BackOut,
		BounceOut,
		ExponentialOut
	}
}
