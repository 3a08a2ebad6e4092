// Stand-in for UnityEngine.Object and ScriptableObject: identity, names, Instantiate (deep clone with
// references remapped into the clone), Destroy at the end of the frame, null-equality once destroyed.
#pragma warning disable SYSLIB0050 // the [Serializable]/[NonSerialized] flags decide what Instantiate copies
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
	static int lastId;
	[NonSerialized] readonly int id = ++lastId;
	[NonSerialized] internal bool destroyed;
	[NonSerialized] string objName;
	public HideFlags hideFlags;

	public virtual string name { get => objName; set => objName = value; }
	public int GetInstanceID() => id;
	public override int GetHashCode() => id;
	public override bool Equals(object o) => o is Object x ? this == x : o == null && !this;
	public override string ToString() => name + " (" + GetType().FullName + ")";

	static bool Dead(Object o) => ReferenceEquals(o, null) || o.destroyed;
	public static implicit operator bool(Object o) => !Dead(o);
	public static bool operator ==(Object a, Object b) => Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b);
	public static bool operator !=(Object a, Object b) => !(a == b);

	public static void Destroy(Object obj, float t = 0f) { if (obj) Engine.destroys.Add((obj, t > 0 ? Time.time + t : float.NegativeInfinity)); }
	public static void DestroyImmediate(Object obj) => Engine.Kill(obj);
	/// <summary>
	/// allowDestroyingAssets is ignored here and any object is destroyed, while Unity refuses to
	/// destroy an asset unless this flag is true.
	/// </summary>
	public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) => Engine.Kill(obj);
	public static void DestroyObject(Object obj, float t = 0f) => Destroy(obj, t);
	/// <summary>
	/// Does nothing in this stub, while Unity keeps the object from being destroyed when a new
	/// scene loads.
	/// </summary>
	public static void DontDestroyOnLoad(Object target) { }

	public static Object FindObjectOfType(Type type) => Engine.Live(type).FirstOrDefault();
	public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
	public static Object[] FindObjectsOfType(Type type)
	{
		var found = Engine.Live(type).ToList();
		var arr = (Object[])Array.CreateInstance(type, found.Count);
		for (int i = 0; i < arr.Length; i++) arr[i] = found[i];
		return arr;
	}
	public static T[] FindObjectsOfType<T>() where T : Object => (T[])FindObjectsOfType(typeof(T));

	public static T Instantiate<T>(T original) where T : Object => (T)Instantiate((Object)original);
	public static Object Instantiate(Object original) => Clone(original, null, null, null);
	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Clone(original, position, rotation, null);
	public static Object Instantiate(Object original, Transform parent) => Clone(original, null, null, parent);

	static Object Clone(Object original, Vector3? pos, Quaternion? rot, Transform parent)
	{
		if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
		var srcGo = original as GameObject ?? (original as Component)?.gameObject;
		if (srcGo == null)
		{
			var copy = original is Material m ? new Material(m) : (Object)Activator.CreateInstance(original.GetType(), true);
			if (!(copy is Material)) CopyFields(original, copy, null, 0);
			copy.name = original.name + "(Clone)";
			return copy;
		}
		var map = new Dictionary<Object, Object>();
		GameObject go;
		Engine.building++;
		try
		{
			go = CloneTree(srcGo, map);
			foreach (var pair in map.ToList())
				if (pair.Key is Component c && !(c is Transform)) CopyFields(c, pair.Value, map, 0);
		}
		finally { Engine.building--; }
		go.name = srcGo.name + "(Clone)";
		var t = go.transform;
		if (parent != null) t.SetParent(parent, false);
		if (pos.HasValue) { t.position = pos.Value; t.rotation = rot.Value; }
		Engine.Enter(go);
		return map[original];
	}

	static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
	{
		var go = new GameObject(src.name) { tag = src.tag, layer = src.layer };
		go.self = src.self;
		map[src] = go;
		var st = src.transform; var t = go.transform;
		map[st] = t;
		t.localPosition = st.localPosition; t.localRotation = st.localRotation; t.localScale = st.localScale;
		foreach (var c in src.components)
			if (!(c is Transform)) map[c] = go.Attach((Component)Activator.CreateInstance(c.GetType(), true));
		foreach (Transform child in st) CloneTree(child.gameObject, map).transform.SetParent(t, false);
		return go;
	}

	// Copies what Unity would serialize: value fields, strings, Object references (remapped into the
	// clone), arrays and lists of those, and [Serializable] classes of the game; other fields keep the
	// clone's own constructor values (delegates, dictionaries, [NonSerialized], readonly).
	internal static void CopyFields(object src, object dst, Dictionary<Object, Object> map, int depth)
	{
		// Private fields are copied here even without [SerializeField], while Unity's Instantiate
		// carries over only serialized fields: public ones and those marked [SerializeField].
		for (var t = src.GetType(); t != null && t != typeof(object); t = t.BaseType)
			foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if ((f.Attributes & FieldAttributes.NotSerialized) == 0 && !f.IsInitOnly && Copy(f.GetValue(src), f.FieldType, map, depth, out var v))
					f.SetValue(dst, v);
	}

	static bool Copy(object v, Type type, Dictionary<Object, Object> map, int depth, out object result)
	{
		result = v;
		if (typeof(Delegate).IsAssignableFrom(type)) return false;
		if (v == null || v is string || v.GetType().IsValueType) return true;
		if (v is Object o) { if (map != null && map.TryGetValue(o, out var m)) result = m; return true; }
		if (depth > 7) return false;
		var vt = v.GetType();
		if (v is Array a)
		{
			var et = vt.GetElementType();
			var na = Array.CreateInstance(et, a.Length);
			for (int i = 0; i < a.Length; i++) if (Copy(a.GetValue(i), et, map, depth + 1, out var e)) na.SetValue(e, i);
			result = na; return true;
		}
		if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
		{
			var et = vt.GetGenericArguments()[0];
			var nl = (IList)Activator.CreateInstance(vt);
			foreach (var x in (IList)v) nl.Add(Copy(x, et, map, depth + 1, out var e) ? e : null);
			result = nl; return true;
		}
		if ((vt.Attributes & TypeAttributes.Serializable) != 0 && vt.Assembly != typeof(object).Assembly && !(vt.Namespace ?? "").StartsWith("System"))
		{
			try { result = Activator.CreateInstance(vt, true); } catch (MissingMethodException) { return true; }
			CopyFields(v, result, map, depth + 1);
			return true;
		}
		return false;
	}
}

public class ScriptableObject : Object
{
	public static ScriptableObject CreateInstance(Type type)
	{
		var so = (ScriptableObject)Activator.CreateInstance(type, true);
		Engine.Send(so, "Awake", null, false);
		Engine.Send(so, "OnEnable", null, false);
		return so;
	}
	public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));
}

/// <summary>
/// Lacks Unity's DontSaveInBuild (16) and DontUnloadUnusedAsset (32) members, though DontSave and
/// HideAndDontSave keep Unity's combined values.
/// </summary>
public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8, DontSave = 52, HideAndDontSave = 61 }
public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
public enum Space { World, Self }

[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
public sealed class RequireComponent : Attribute
{
	public Type m_Type0, m_Type1, m_Type2;
	public RequireComponent(Type t) { m_Type0 = t; }
	public RequireComponent(Type t, Type t1) : this(t) { m_Type1 = t1; }
	public RequireComponent(Type t, Type t1, Type t2) : this(t, t1) { m_Type2 = t2; }
}
public sealed class ExecuteInEditMode : Attribute { }
public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
/// <summary>
/// Range, Tooltip and Header drop their arguments in this stub, while Unity's versions keep them in
/// public fields (min and max, tooltip, header).
/// </summary>
public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
public sealed class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
public sealed class TextAreaAttribute : Attribute { public TextAreaAttribute() { } public TextAreaAttribute(int minLines, int maxLines) { } }
public sealed class MultilineAttribute : Attribute { public MultilineAttribute() { } public MultilineAttribute(int lines) { } }
public sealed class ContextMenu : Attribute { public ContextMenu(string name) { } }
