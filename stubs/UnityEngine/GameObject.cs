// Stand-in for UnityEngine.GameObject: components, children (through its Transform), active state,
// tag, layer, Find, SendMessage by reflection and the legacy component shortcuts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

/// <summary>
/// Holds its components in a list in which the Transform attached in the constructor is entry 0,
/// which transform relies on. Construction enters the scene at once unless Engine.building is
/// nonzero, and AddComponent then wakes each new component through Engine.Added. Lookups, Find and
/// messages all walk the Transform tree.
/// </summary>
public sealed class GameObject : Object
{
	internal readonly List<Component> components = new List<Component>();
	internal bool self = true, inScene;
	string objTag = "Untagged";
	public int layer;

	public GameObject() : this("New Game Object") { }
	public GameObject(string name) : this(name, null) { }
	public GameObject(string name, params Type[] components)
	{
		this.name = name;
		Attach(new Transform());
		if (Engine.building == 0) Engine.Enter(this);
		if (components != null) foreach (var t in components) AddComponent(t);
	}

	internal Component Attach(Component c) { c.go = this; components.Add(c); return c; }

	public Transform transform => (Transform)components[0];
	public GameObject gameObject => this;
	/// <summary>
	/// Any string is stored as the tag and CompareTag only compares strings, while Unity rejects or
	/// reports a tag not defined in the project. A null tag becomes Untagged.
	/// </summary>
	public string tag { get => objTag; set => objTag = value ?? "Untagged"; }
	public bool CompareTag(string t) => objTag == t;
	public bool activeSelf => self;
	public bool activeInHierarchy => self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
	public bool active { get => activeInHierarchy; set => SetActive(value); }
	public void SetActive(bool value) => Engine.SetActive(this, value);
	public void SetActiveRecursively(bool state)
	{
		foreach (Transform c in transform) c.gameObject.SetActiveRecursively(state);
		SetActive(state);
	}

	public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
	public Component AddComponent(Type type)
	{
		if (type == typeof(Transform)) return transform;
		foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
			foreach (var req in new[] { r.m_Type0, r.m_Type1, r.m_Type2 })
				if (req != null && GetComponent(req) == null) AddComponent(req);
		var c = Attach((Component)Activator.CreateInstance(type, true));
		Engine.Added(c);
		return c;
	}

	public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
	public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
	public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);
	public Component[] GetComponents(Type type) => Typed<Component>(type, components.Where(type.IsInstanceOfType));
	public T[] GetComponents<T>() => Typed<T>(typeof(T), components.Where(c => c is T));

	IEnumerable<GameObject> Tree(bool inactive)
	{
		if (!inactive && !activeInHierarchy) yield break;
		yield return this;
		foreach (Transform c in transform)
			foreach (var g in c.gameObject.Tree(inactive)) yield return g;
	}
	public Component GetComponentInChildren(Type type, bool includeInactive = false) =>
		Tree(includeInactive).Select(g => g.GetComponent(type)).FirstOrDefault(c => c != null);
	public T GetComponentInChildren<T>(bool includeInactive = false) => (T)(object)GetComponentInChildren(typeof(T), includeInactive);
	public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) =>
		Typed<Component>(type, Tree(includeInactive).SelectMany(g => g.components).Where(type.IsInstanceOfType));
	public T[] GetComponentsInChildren<T>(bool includeInactive = false) =>
		Typed<T>(typeof(T), Tree(includeInactive).SelectMany(g => g.components).Where(c => c is T));
	/// <summary>
	/// Every ancestor is searched, inactive ones included, whereas Unity's GetComponentInParent by
	/// default returns components on active GameObjects only.
	/// </summary>
	public Component GetComponentInParent(Type type)
	{
		for (var t = transform; t != null; t = t.parent)
		{
			var c = t.gameObject.GetComponent(type);
			if (c != null) return c;
		}
		return null;
	}
	public T GetComponentInParent<T>() => (T)(object)GetComponentInParent(typeof(T));

	// Arrays are created with the asked element type, so Component[] results cast to T[].
	internal static T[] Typed<T>(Type type, IEnumerable<Component> items)
	{
		var list = items.ToList();
		var arr = Array.CreateInstance(type, list.Count);
		for (int i = 0; i < list.Count; i++) arr.SetValue(list[i], i);
		return (T[])(object)arr;
	}

	public static GameObject Find(string name)
	{
		if (name.Contains('/'))
		{
			var parts = name.TrimStart('/').Split(new[] { '/' }, 2);
			foreach (var g in Engine.Scene())
				if (g.transform.parent == null && g.name == parts[0] && g.activeInHierarchy)
				{
					var t = parts.Length > 1 ? g.transform.Find(parts[1]) : g.transform;
					if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
				}
			return null;
		}
		return Engine.Scene().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
	}
	/// <summary>
	/// A tag that nothing carries gives null here, while Unity throws for a tag that is not
	/// defined.
	/// </summary>
	public static GameObject FindWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
	public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
	public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Scene().Where(g => g.objTag == tag && g.activeInHierarchy).ToArray();

	public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
	public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);
	public void SendMessage(string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver) =>
		Deliver(new[] { this }, methodName, value, options);
	public void BroadcastMessage(string methodName, object parameter = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) =>
		Deliver(Tree(false), methodName, parameter, options);
	public void BroadcastMessage(string methodName, SendMessageOptions options) => BroadcastMessage(methodName, null, options);
	public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
	{
		var chain = new List<GameObject>();
		for (var t = transform; t != null; t = t.parent) chain.Add(t.gameObject);
		Deliver(chain, methodName, value, options);
	}
	public void SendMessageUpwards(string methodName, SendMessageOptions options) => SendMessageUpwards(methodName, null, options);

	static void Deliver(IEnumerable<GameObject> targets, string method, object value, SendMessageOptions options)
	{
		bool received = false;
		foreach (var g in targets.ToList())
			if (g && g.activeInHierarchy)
				foreach (var c in g.components.OfType<MonoBehaviour>().ToList())
					received |= c && Engine.Send(c, method, value, value != null);
		if (!received && options == SendMessageOptions.RequireReceiver)
			Debug.LogError("SendMessage " + method + " has no receiver!");
	}

	public Rigidbody rigidbody => GetComponent<Rigidbody>();
	public Collider collider => GetComponent<Collider>();
	public Renderer renderer => GetComponent<Renderer>();
	public AudioSource audio => GetComponent<AudioSource>();
	public Camera camera => GetComponent<Camera>();
	public ParticleSystem particleSystem => GetComponent<ParticleSystem>();
	public ParticleEmitter particleEmitter => GetComponent<ParticleEmitter>();
	public Animation animation => GetComponent<Animation>();
}
