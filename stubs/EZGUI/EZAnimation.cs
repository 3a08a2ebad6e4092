// Stand-in for EZ GUI's EZAnimation: the easing kinds that UI tweens name.
using UnityEngine;

public class EZAnimation : Component
{
	public enum EASING_TYPE
	{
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
