// Stand-in for UnityEngine.AudioSource and AudioListener: no sound, but an AudioSource knows its clip,
// settings and whether it plays (until Stop, or until the clip's length has passed unless it loops).
using System;

namespace UnityEngine;

public class AudioSource : Behaviour
{
	[NonSerialized] bool playing, paused;
	[NonSerialized] float started, oneShotEnds = float.NegativeInfinity;
	public AudioClip clip;
	public float volume = 1f, pitch = 1f, minDistance = 1f, maxDistance = 500f;
	public bool loop, mute, playOnAwake = true;
	public AudioClip lastOneShot; // stand-in hook: the clip given to the last PlayOneShot

	internal override void Wake() { if (playOnAwake && clip != null && enabled) Play(); }
	public float time { get => playing ? (Time.time - started) * pitch : 0f; set => started = Time.time - value; }
	public bool isPlaying =>
		(playing && !paused && (loop || clip == null || time < clip.length)) || Time.time < oneShotEnds;
	public void Play() { playing = true; paused = false; started = Time.time; }
	public void Play(ulong delay) => Play();
	public void Stop() { playing = paused = false; oneShotEnds = float.NegativeInfinity; }
	public void Pause() => paused = true;
	public void UnPause() => paused = false;
	public void PlayOneShot(AudioClip clip, float volumeScale = 1f)
	{
		lastOneShot = clip;
		if (clip != null) oneShotEnds = Math.Max(oneShotEnds, Time.time + clip.length);
	}
	public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1f) { }
}

public sealed class AudioListener : Behaviour
{
	public static float volume = 1f;
	public static bool pause;
}
