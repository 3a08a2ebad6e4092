// Stand-in for UnityEngine.Component, Behaviour and MonoBehaviour: forwarding to the GameObject,
// enabled with OnEnable/OnDisable, coroutines and Invoke run by Engine.
using System;
using System.Collections;
using System.Linq;

namespace UnityEngine;

/// <summary>
/// Every lookup and message goes through go, which GameObject.Attach sets. Without it, the
/// null-conditional members such as transform, name and the legacy shortcuts give null, while tag,
/// CompareTag, active and the GetComponent and SendMessage forwards throw NullReferenceException.
/// Engine sets awoken on the first activation and started just before the first Update. The enabled
/// setter sends OnEnable or OnDisable only once the component is awoken and its object is in the
/// scene, active in the hierarchy and not destroyed. Coroutines and Invoke timers are entries in
/// Engine's static lists, matched to this script by owner.
/// </summary>
public class Component : Object
{
	[NonSerialized] internal GameObject go;
	[NonSerialized] internal bool awoken;

	public GameObject gameObject => go;
	public Transform transform => go?.transform;
	public override string name { get => go?.name; set { if (go != null) go.name = value; } }
	public string tag { get => go.tag; set => go.tag = value; }
	public bool CompareTag(string t) => go.CompareTag(t);
	public bool active { get => go.active; set => go.active = value; }

	// Called once when the component first becomes active in the scene (before MonoBehaviour.Awake).
	internal virtual void Wake() { }

	// Called once when the component enters the scene, active or not: what Unity keeps serialized with it.
	internal virtual void Loaded() { }

	public Component GetComponent(Type type) => go.GetComponent(type);
	public T GetComponent<T>() => go.GetComponent<T>();
	public Component GetComponent(string type) => go.GetComponent(type);
	public Component[] GetComponents(Type type) => go.GetComponents(type);
	public T[] GetComponents<T>() => go.GetComponents<T>();
	public Component GetComponentInChildren(Type type, bool includeInactive = false) => go.GetComponentInChildren(type, includeInactive);
	public T GetComponentInChildren<T>(bool includeInactive = false) => go.GetComponentInChildren<T>(includeInactive);
	public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) => go.GetComponentsInChildren(type, includeInactive);
	public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);
	public Component GetComponentInParent(Type type) => go.GetComponentInParent(type);
	public T GetComponentInParent<T>() => go.GetComponentInParent<T>();

	public void SendMessage(string methodName) => go.SendMessage(methodName);
	public void SendMessage(string methodName, SendMessageOptions options) => go.SendMessage(methodName, options);
	public void SendMessage(string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver) => go.SendMessage(methodName, value, options);
	public void BroadcastMessage(string methodName, object parameter = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) => go.BroadcastMessage(methodName, parameter, options);
	public void BroadcastMessage(string methodName, SendMessageOptions options) => go.BroadcastMessage(methodName, options);
	public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) => go.SendMessageUpwards(methodName, value, options);
	public void SendMessageUpwards(string methodName, SendMessageOptions options) => go.SendMessageUpwards(methodName, options);

	public Rigidbody rigidbody => go?.rigidbody;
	public Collider collider => go?.collider;
	public Renderer renderer => go?.renderer;
	public AudioSource audio => go?.audio;
	public Camera camera => go?.camera;
	public ParticleSystem particleSystem => go?.particleSystem;
	public ParticleEmitter particleEmitter => go?.particleEmitter;
	public Animation animation => go?.animation;
}

public class Behaviour : Component
{
	bool on = true;
	public bool enabled
	{
		get => on;
		set
		{
			if (on == value) return;
			on = value;
			if (awoken && go != null && go.inScene && go.activeInHierarchy && !destroyed)
				Engine.Send(this, value ? "OnEnable" : "OnDisable", null, false);
		}
	}
	public bool isActiveAndEnabled => on && go != null && go.activeInHierarchy;
}

public class MonoBehaviour : Behaviour
{
	[NonSerialized] internal bool started;
	public bool useGUILayout = true;

	public static void print(object message) => Debug.Log(message);

	public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine, null);
	public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
	public Coroutine StartCoroutine(string methodName, object value)
	{
		var m = Engine.FindMethod(GetType(), methodName, value != null);
		if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
		var args = m.GetParameters().Length == 1 ? new[] { value } : null;
		return Engine.StartCoroutine(this, (IEnumerator)m.Invoke(this, args), methodName);
	}
	public void StopCoroutine(IEnumerator routine) => Stop(c => c.root == routine);
	public void StopCoroutine(Coroutine routine) => Stop(c => c == routine);
	public void StopCoroutine(string methodName) => Stop(c => c.methodName == methodName);
	public void StopAllCoroutines() => Stop(c => true);
	void Stop(Func<Coroutine, bool> which)
	{
		foreach (var c in Engine.coroutines.Where(c => c.owner == this && which(c))) c.done = true;
	}

	public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0f);
	public void InvokeRepeating(string methodName, float time, float repeatRate) =>
		Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, at = Time.time + time, rate = repeatRate });
	public void CancelInvoke() => Engine.invokes.RemoveAll(i => i.owner == this);
	public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(i => i.owner == this && i.method == methodName);
	public bool IsInvoking() => Engine.invokes.Any(i => i.owner == this);
	public bool IsInvoking(string methodName) => Engine.invokes.Any(i => i.owner == this && i.method == methodName);
}
