// Stand-in for EZ GUI's EZAnimation: the easing kinds and completion callback that UI tweens name.
using UnityEngine;

public class EZAnimation : Component
{
	public delegate void CompletionDelegate(EZAnimation iAnimation);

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
