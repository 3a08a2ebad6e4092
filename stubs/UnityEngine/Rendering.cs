// Stand-in for UnityEngine's rendering and animation components, which only hold state: Renderer (with
// per-renderer material instances), MeshRenderer, LineRenderer, SpriteRenderer, MeshFilter, ParticleSystem,
// legacy ParticleEmitter and Animation/AnimationState, Animator, Light. Timed things (a non-looping
// animation or particle system) stop playing once their length has passed in game time.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class Renderer : Component
{
	[NonSerialized] bool instanced;
	Material mat;
	public bool enabled = true;
	public int sortingOrder;
	public string sortingLayerName = "Default";
	/// <summary>
	/// Visibility here depends only on the enabled flag and active state, whereas Unity reports
	/// whether any camera renders it.
	/// </summary>
	public bool isVisible => enabled && go.activeInHierarchy;
	/// <summary>
	/// A box centred on the position and sized by lossyScale, not the mesh's world bounds that
	/// Unity computes.
	/// </summary>
	public Bounds bounds => new Bounds(transform.position, transform.lossyScale);
	public Material sharedMaterial { get => mat; set { mat = value; instanced = false; } }
	public Material material
	{
		get
		{
			if (!instanced) { mat = mat == null ? new Material((Shader)null) : new Material(mat); instanced = true; }
			return mat;
		}
		set { mat = value; instanced = true; }
	}
	public Material[] materials { get => new[] { material }; set => material = value.FirstOrDefault(); }
	public Material[] sharedMaterials { get => new[] { mat }; set => sharedMaterial = value.FirstOrDefault(); }
}
public class MeshRenderer : Renderer { }
public class SpriteRenderer : Renderer { public Sprite sprite; public Color color = Color.white; }
public class MeshFilter : Component { public Mesh mesh, sharedMesh; }

public class LineRenderer : Renderer
{
	public Vector3[] positions = new Vector3[2];
	public float startWidth = 1f, endWidth = 1f;
	public Color startColor = Color.white, endColor = Color.white;
	public bool useWorldSpace = true;
	public int positionCount { get => positions.Length; set => Array.Resize(ref positions, value); }
	public void SetVertexCount(int count) => positionCount = count;
	public void SetPosition(int index, Vector3 position) => positions[index] = position;
	public Vector3 GetPosition(int index) => positions[index];
	public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
	public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
}

public class ParticleSystem : Component
{
	[NonSerialized] bool playing;
	[NonSerialized] float started;
	public bool loop = true, playOnAwake = true, enableEmission = true;
	public float duration = 5f, emissionRate = 10f, startLifetime = 5f, startSize = 1f, startSpeed = 5f, playbackSpeed = 1f;
	public Color startColor = Color.white;
	public int particleCount;
	internal override void Wake() { if (playOnAwake) Play(false); }
	public float time => playing ? (Time.time - started) * playbackSpeed : 0f;
	public bool isPlaying => playing && (loop || time < duration + startLifetime);
	public bool isStopped => !isPlaying;
	IEnumerable<ParticleSystem> All(bool withChildren) => withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this };
	public void Play(bool withChildren = true) { foreach (var p in All(withChildren)) { p.playing = true; p.started = Time.time; } }
	public void Stop(bool withChildren = true) { foreach (var p in All(withChildren)) p.playing = false; }
	/// <summary>
	/// Pause stops playback just as Stop does, so time drops to zero, unlike Unity, which holds the
	/// playback time.
	/// </summary>
	public void Pause(bool withChildren = true) => Stop(withChildren);
	public void Clear(bool withChildren = true) { foreach (var p in All(withChildren)) p.particleCount = 0; }
	public void Simulate(float t, bool withChildren = true, bool restart = true) { foreach (var p in All(withChildren)) { p.playing = true; p.started = Time.time - t; } }
	public void Emit(int count) => particleCount += count;
}

public class ParticleEmitter : Component
{
	public bool emit = true;
	public int particleCount;
	public float minEmission = 50f, maxEmission = 50f;
	public void Emit() => particleCount += (int)minEmission;
	public void Emit(int count) => particleCount += count;
	public void ClearParticles() => particleCount = 0;
}

public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

[Serializable]
public class AnimationState
{
	internal bool playing;
	internal float started;
	public string name;
	public AnimationClip clip;
	public float speed = 1f, weight = 1f;
	public WrapMode wrapMode;
	public bool enabled => playing;
	public float length => clip != null ? clip.length : 0f;
	public float time { get => playing ? (Time.time - started) * speed : 0f; set => started = Time.time - value / (speed == 0 ? 1 : speed); }
	public float normalizedTime { get => length > 0 ? time / length : 0f; set => time = value * length; }
	internal bool Running(WrapMode dflt)
	{
		var w = wrapMode == WrapMode.Default ? (clip?.wrapMode ?? dflt) : wrapMode;
		return playing && (w == WrapMode.Loop || w == WrapMode.PingPong || w == WrapMode.ClampForever || time < length);
	}
}

// Legacy animation: clips are named states; asking for an unknown name makes a blank 1 s clip.
public class Animation : Behaviour, IEnumerable<AnimationState>
{
	public List<AnimationState> states = new List<AnimationState>();
	public AnimationClip clip;
	public bool playAutomatically = true;
	public WrapMode wrapMode;
	public AnimationState this[string name]
	{
		get
		{
			var s = states.FirstOrDefault(x => x.name == name);
			if (s == null) states.Add(s = new AnimationState { name = name, clip = new AnimationClip { name = name } });
			return s;
		}
	}
	public IEnumerator<AnimationState> GetEnumerator() => states.ToList().GetEnumerator();
	System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
	internal override void Wake() { if (playAutomatically && clip != null) Play(); }
	public bool isPlaying => states.Any(s => s.Running(wrapMode));
	public bool IsPlaying(string name) => states.Any(s => s.name == name && s.Running(wrapMode));
	public bool Play() => Play(clip != null ? clip.name : states.FirstOrDefault()?.name ?? "");
	public bool Play(PlayMode mode) => Play();
	/// <summary>
	/// The mode is ignored and true is returned even for an unknown name, where Unity returns
	/// false.
	/// </summary>
	public bool Play(string animation, PlayMode mode = PlayMode.StopSameLayer)
	{
		var s = this[animation];
		Stop();
		s.playing = true; s.started = Time.time;
		return true;
	}
	/// <summary>
	/// No blending: the clip starts at once and fadeLength is ignored, unlike Unity's timed fade.
	/// </summary>
	public void CrossFade(string animation, float fadeLength = 0.3f, PlayMode mode = PlayMode.StopSameLayer) => Play(animation, mode);
	public void Stop() { foreach (var s in states) s.playing = false; }
	public void Stop(string name) { foreach (var s in states.Where(s => s.name == name)) s.playing = false; }
	public void AddClip(AnimationClip clip, string newName)
	{
		states.RemoveAll(s => s.name == newName);
		states.Add(new AnimationState { name = newName, clip = clip });
	}
	public int GetClipCount() => states.Count;
}

public struct AnimatorStateInfo
{
	public float length, normalizedTime;
}
public class Animator : Behaviour
{
	public float speed = 1f;
	/// <summary>
	/// Always a length of 1 and a normalizedTime of 0, whatever the layer, unlike Unity's real
	/// state data.
	/// </summary>
	public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { length = 1f };
}

public class Light : Behaviour { public Color color = Color.white; public float intensity = 1f, range = 10f; }

public class AssetBundleRequest : AsyncOperation { public Object asset; }
