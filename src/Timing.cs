using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The game's one timer: calls an action after some seconds or some frames, unless it was cancelled.
/// </summary>
public class Timing : MonoBehaviour
{
	public class Timer
	{
		public float secondsLeft;
		public int framesLeft;
		public bool isFrameTimer;
		public Action action;
		public bool isCancelled { get; private set; }

		public void Cancel()
		{
			isCancelled = true;
		}
	}

	public static Timing instance { get; private set; }

	private List<Timer> timers = new List<Timer>();

	private void Awake()
	{
		instance = this;
	}

	private void OnDestroy()
	{
		if (instance == this)
			instance = null;
	}

	public Timer AddTimer(float iSeconds, Action iAction)
	{
		Timer timer = new Timer();
		timer.secondsLeft = iSeconds;
		timer.action = iAction;
		timers.Add(timer);
		return timer;
	}

	/// <summary>
	/// Waits that long, then calls the action; started as a coroutine of the caller, it ends with it.
	/// </summary>
	public IEnumerator WaitSeconds(float iSeconds, Action iAction)
	{
		yield return new WaitForSeconds(iSeconds);
		iAction();
	}

	public Timer AddFrameTimer(int iFrames, Action iAction)
	{
		Timer timer = AddTimer(0f, iAction);
		timer.isFrameTimer = true;
		timer.framesLeft = iFrames;
		return timer;
	}

	private void Update()
	{
		foreach (Timer timer in timers.ToArray())
		{
			if (timer.isFrameTimer)
				timer.framesLeft--;
			else
				timer.secondsLeft -= Time.deltaTime;

			if (timer.isCancelled)
				timers.Remove(timer);
			else if (timer.isFrameTimer ? timer.framesLeft <= 0 : timer.secondsLeft <= 0f)
			{
				timers.Remove(timer);
				timer.action();
			}
		}
	}
}
