// Stand-in for Unity's player loop (the Engine class is the stand-in's own, not Unity API), plus
// UnityEngine.Time, Coroutine and the yield instructions. Host and tests drive it:
//   Engine.Step(seconds) runs frames of Engine.frameTime (1/30 s), Engine.Frame() runs one frame,
//   Engine.Reset() destroys everything and clears all static stand-in state,
//   Engine.Pause(bool) / Engine.Quit() send OnApplicationPause / OnApplicationQuit to every live script.
// A frame: Start for new scripts, FixedUpdate + physics per 0.02 s fixed step (then WaitForFixedUpdate),
// Update, Invoke, coroutines (null, WaitForSeconds, Coroutine), LateUpdate, WaitForEndOfFrame, destroys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

/// <summary>
/// Keeps every scene object, script, coroutine, pending Invoke and delayed destroy in static lists
/// that GameObject and Component fill. Frame iterates over copies of these lists, so scripts may
/// add or destroy things during a pass. Destroyed objects and scripts are removed from objects and
/// behaviours only at the end of Frame. Send looks messages up by reflection and caches the result
/// for each type and name pair.
/// </summary>
public static class Engine
{
	/// <summary>
	/// Each frame adds exactly this amount to realtimeSinceStartup and, times timeScale, to time,
	/// with no cap. Unity instead measures the wall clock and limits a long frame to
	/// Time.maximumDeltaTime. A large value here therefore runs many FixedUpdate steps in one
	/// frame.
	/// </summary>
	public static float frameTime = 1f / 30f;
	// When true, an exception thrown by a script message propagates instead of being logged (as Unity does).
	public static bool throwExceptions;
	public static bool hasQuit { get; internal set; }

	internal static int building;
	internal static readonly List<GameObject> objects = new List<GameObject>();
	internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
	internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
	internal static readonly List<Invocation> invokes = new List<Invocation>();
	internal static readonly List<(Object obj, float at)> destroys = new List<(Object, float)>();
	static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();

	internal sealed class Invocation { public MonoBehaviour owner; public string method; public float at, rate; }

	public static void Step(float seconds)
	{
		for (int n = (int)Math.Ceiling(seconds / frameTime - 1e-4); n > 0 && !hasQuit; n--) Frame();
	}

	public static void Frame()
	{
		float dt = frameTime;
		Time.frameCount++;
		Time.unscaledDeltaTime = dt;
		Time.realtimeSinceStartup += dt;
		Time.deltaTime = dt * Time.timeScale;
		Time.time += Time.deltaTime;
		Input.NextFrame();
		RunStarts();
		while (Time.fixedTime + Time.fixedDeltaTime <= Time.time + 1e-5f)
		{
			Time.fixedTime += Time.fixedDeltaTime;
			Time.deltaTime = Time.fixedDeltaTime;
			Each("FixedUpdate");
			Physics.Simulate(Time.fixedDeltaTime);
			RunCoroutines(1);
			Time.deltaTime = dt * Time.timeScale;
		}
		RunStarts();
		Each("Update");
		foreach (var i in invokes.ToList())
		{
			if (!i.owner) { invokes.Remove(i); continue; }
			if (i.at > Time.time || !i.owner.gameObject.activeInHierarchy) continue;
			if (i.rate > 0) i.at += i.rate; else invokes.Remove(i);
			if (!Send(i.owner, i.method, null, false)) Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
		}
		RunCoroutines(0);
		Each("LateUpdate");
		RunCoroutines(2);
		foreach (var d in destroys.ToList())
			if (d.at <= Time.time) { destroys.Remove(d); Kill(d.obj); }
		objects.RemoveAll(g => g.destroyed);
		behaviours.RemoveAll(b => b.destroyed);
	}

	public static void Reset()
	{
		building = 0;
		bool rethrow = throwExceptions;
		throwExceptions = false;
		try { foreach (var g in objects.ToList()) if (g && g.transform.parent == null) Kill(g); }
		finally { throwExceptions = rethrow; }
		objects.Clear(); behaviours.Clear(); coroutines.Clear(); invokes.Clear(); destroys.Clear();
		hasQuit = false;
		Time.Reset(); Input.Reset(); Physics.Reset(); Resources.Reset(); PlayerPrefs.Reset();
		Application.Reset(); Screen.Reset(); Debug.lines.Clear(); Random.seed = System.Environment.TickCount;
	}

	public static void Pause(bool paused) => SendAll("OnApplicationPause", paused, true);
	public static void Quit() { SendAll("OnApplicationQuit", null, false); hasQuit = true; }
	static void SendAll(string method, object arg, bool hasArg)
	{
		foreach (var b in behaviours.ToList())
			if (b && b.awoken && b.gameObject.activeInHierarchy) Send(b, method, arg, hasArg);
	}

	static void Each(string method)
	{
		foreach (var b in behaviours.ToList())
			if (b.started && b && b.enabled && b.gameObject.activeInHierarchy) Send(b, method, null, false);
	}
	static void RunStarts()
	{
		foreach (var b in behaviours.ToList())
			if (!b.started && b.awoken && b && b.enabled && b.gameObject.activeInHierarchy)
			{
				b.started = true;
				Send(b, "Start", null, false);
			}
	}

	// ----- scene membership and lifecycle -----
	internal static IEnumerable<GameObject> Scene() => objects.Where(g => !g.destroyed).ToList();
	internal static IEnumerable<Component> Live(Type type) =>
		Scene().Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(type.IsInstanceOfType).ToList();

	// Puts a newly built tree into the scene, then wakes it if it is active.
	internal static void Enter(GameObject root)
	{
		void Register(GameObject g)
		{
			g.inScene = true;
			objects.Add(g);
			behaviours.AddRange(g.components.OfType<MonoBehaviour>());
			foreach (var c in g.components) c.Loaded();
			foreach (Transform c in g.transform) Register(c.gameObject);
		}
		Register(root);
		if (root.activeInHierarchy) Propagate(root, true);
	}

	internal static void Added(Component c)
	{
		if (!c.go.inScene) return;
		if (c is MonoBehaviour mb) behaviours.Add(mb);
		if (c.go.activeInHierarchy) Activate(c);
	}

	static void Activate(Component c)
	{
		if (!c.awoken)
		{
			c.awoken = true;
			c.Wake();
			if (c is MonoBehaviour) Send(c, "Awake", null, false);
		}
		if (c is MonoBehaviour b && b.enabled && b && b.gameObject.activeInHierarchy) Send(b, "OnEnable", null, false);
	}

	internal static void SetActive(GameObject g, bool value)
	{
		if (g.self == value) return;
		bool was = g.activeInHierarchy;
		g.self = value;
		if (was != g.activeInHierarchy) Propagate(g, !was);
	}

	// The tree under g has just become active (on) or inactive in the hierarchy.
	internal static void Propagate(GameObject g, bool on, bool root = true)
	{
		if ((!root && !g.self) || !g.inScene || g.destroyed) return;
		foreach (var c in g.components.ToList())
		{
			if (on) Activate(c);
			else if (c is MonoBehaviour b && b.awoken)
			{
				if (b.enabled) Send(b, "OnDisable", null, false);
				StopCoroutines(b);
			}
		}
		foreach (Transform t in g.transform) Propagate(t.gameObject, on, false);
	}

	internal static void Kill(Object o)
	{
		if (!o) return;
		if (o is GameObject g)
		{
			foreach (Transform t in g.transform) Kill(t.gameObject);
			bool active = g.inScene && g.activeInHierarchy;
			foreach (var c in g.components.ToList()) Remove(c, active);
			g.transform.parent?.children.Remove(g.transform);
		}
		else if (o is Transform) { Debug.LogError("Destroying the transform component is not permitted."); return; }
		else if (o is Component c)
		{
			Remove(c, c.go != null && c.go.inScene && c.go.activeInHierarchy);
			c.go?.components.Remove(c);
		}
		o.destroyed = true;
	}
	static void Remove(Component c, bool active)
	{
		if (c is MonoBehaviour b && b.awoken)
		{
			if (active && b.enabled) Send(b, "OnDisable", null, false);
			Send(b, "OnDestroy", null, false);
			StopCoroutines(b);
			invokes.RemoveAll(i => i.owner == b);
		}
		c.destroyed = true;
	}

	// ----- messages -----
	internal static MethodInfo FindMethod(Type type, string name, bool withArg)
	{
		if (!methods.TryGetValue((type, name), out var found))
		{
			var list = new List<MethodInfo>();
			for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Object); t = t.BaseType)
				list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethod));
			methods[(type, name)] = found = list.ToArray();
		}
		return found.FirstOrDefault(m => m.GetParameters().Length == (withArg ? 1 : 0)) ?? (withArg ? found.FirstOrDefault() : null);
	}

	// Calls a message on target by reflection (any visibility). Returns whether target has it.
	internal static bool Send(object target, string name, object arg, bool hasArg)
	{
		var m = FindMethod(target.GetType(), name, hasArg);
		if (m == null) return false;
		var ps = m.GetParameters();
		object[] args = null;
		if (ps.Length == 1)
		{
			var pt = ps[0].ParameterType;
			args = new[] { arg != null && pt.IsInstanceOfType(arg) ? arg : pt.IsPrimitive && arg is IConvertible ? Convert.ChangeType(arg, pt)
				: pt.IsValueType ? Activator.CreateInstance(pt) : null };
		}
		try
		{
			// Any message whose method returns an IEnumerator is started as a coroutine here,
			// including Update, FixedUpdate and LateUpdate. Unity reports a script error for those
			// three rather than running them as coroutines.
			if (m.Invoke(target, args) is IEnumerator e && target is MonoBehaviour mb) StartCoroutine(mb, e, null);
		}
		catch (TargetInvocationException ex) { Fail(ex.InnerException); }
		return true;
	}
	static void Fail(Exception ex)
	{
		if (throwExceptions) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex).Throw();
		Debug.LogException(ex);
	}

	// ----- coroutines -----
	internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
	{
		if (routine == null) return null;
		if (!owner.gameObject.activeInHierarchy)
		{
			Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
			return null;
		}
		var c = new Coroutine { owner = owner, root = routine, methodName = name };
		c.stack.Push(routine);
		Advance(c);
		if (!c.done) coroutines.Add(c);
		return c;
	}

	static void StopCoroutines(MonoBehaviour b) { foreach (var c in coroutines) if (c.owner == b) c.done = true; }

	// phase 0: after Update, 1: after a fixed step, 2: end of frame.
	static void RunCoroutines(int phase)
	{
		foreach (var c in coroutines.ToList())
		{
			if (c.done || !c.owner) { c.done = true; coroutines.Remove(c); continue; }
			bool ready = c.wait switch
			{
				WaitForFixedUpdate _ => phase == 1,
				WaitForEndOfFrame _ => phase == 2,
				WaitForSeconds _ => phase == 0 && Time.time >= c.until - 1e-5f,
				Coroutine other => phase == 0 && other.done,
				AsyncOperation _ => phase == 0,
				_ => phase == 0 && Time.frameCount > c.frame,
			};
			if (!ready) continue;
			Advance(c);
			if (c.done) coroutines.Remove(c);
		}
	}

	static void Advance(Coroutine c)
	{
		try
		{
			while (c.stack.Count > 0 && !c.done)
			{
				var top = c.stack.Peek();
				if (!top.MoveNext()) { c.stack.Pop(); continue; }
				if (top.Current is IEnumerator nested) { c.stack.Push(nested); continue; }
				c.wait = top.Current;
				c.frame = Time.frameCount;
				if (c.wait is WaitForSeconds w) c.until = Time.time + w.seconds;
				return;
			}
		}
		catch (Exception ex) { c.done = true; Fail(ex); }
		c.done = true;
	}
}

public static class Time
{
	public static float time { get; internal set; }
	public static float deltaTime { get; internal set; }
	public static float unscaledDeltaTime { get; internal set; }
	public static float realtimeSinceStartup { get; internal set; }
	public static float fixedTime { get; internal set; }
	public static int frameCount { get; internal set; }
	public static float fixedDeltaTime { get; set; } = 0.02f;
	public static float timeScale { get; set; } = 1f;
	public static float timeSinceLevelLoad => time;
	public static float unscaledTime => realtimeSinceStartup;
	internal static void Reset()
	{
		time = deltaTime = unscaledDeltaTime = realtimeSinceStartup = fixedTime = 0;
		frameCount = 0; fixedDeltaTime = 0.02f; timeScale = 1f;
	}
}

public class YieldInstruction { }
public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
public sealed class WaitForEndOfFrame : YieldInstruction { }
public sealed class WaitForFixedUpdate : YieldInstruction { }
/// <summary>
/// isDone and progress are fixed at finished. A coroutine yielding this resumes at the next
/// after-Update coroutine pass, which can be in the same frame, whereas Unity waits for the
/// operation to complete.
/// </summary>
public class AsyncOperation : YieldInstruction { public bool isDone => true; public float progress => 1f; }
public sealed class Coroutine : YieldInstruction
{
	internal MonoBehaviour owner;
	internal IEnumerator root;
	internal string methodName;
	internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
	internal object wait;
	internal int frame;
	internal float until;
	internal bool done;
}
