// Stand-in for UnityEngine.Resources and TextAsset. Assets live in the "Resources" folder beside the running
// assembly (AppContext.BaseDirectory/Resources); Load takes the path without extension. For a path P:
//  - P.prefab.json is a prefab: a GameObject template, kept outside the scene (no Awake until Instantiate):
//      {"name": "Boss", "tag": "Boss", "layer": 8, "active": true,
//       "components": {"TypeName": {"field": value, ...}, "AudioSource#2": {...}}, "children": [ {...}, ... ]}
//    "Transform" sets the existing transform ({"localPosition": [0, 1, 0]}); "#n" after a type name allows a
//    second component of that type. A component type name is looked up in every loaded assembly (game types
//    in the global namespace, then UnityEngine.*). Fields or settable properties of any visibility take:
//    numbers, strings, bools, null, arrays/lists, enums by name, Vector2/3, Quaternion (Euler angles), Color,
//    Rect as number arrays, [Serializable] classes as objects, and for a Unity Object type a resource path
//    (another prefab, a text, or a blank placeholder) or "#Child/Path" ("#" = the prefab root): that
//    GameObject, or the component of the field's type on it.
//  - P.json, .txt, .bytes, .csv or .xml is a TextAsset.
//  - Otherwise an asset type (Texture2D, AudioClip, Material, Font, ...) asked for is a blank placeholder of
//    that type named after the path. Untyped Load of a path with no file, or a missing prefab, gives null.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine;

public static class Resources
{
	static readonly Dictionary<(string, Type), Object> cache = new Dictionary<(string, Type), Object>();
	static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
	static readonly string[] textExts = { ".json", ".txt", ".bytes", ".csv", ".xml" };
	internal static string Root => Path.Combine(AppContext.BaseDirectory, "Resources");
	internal static void Reset() => cache.Clear();

	public static Object Load(string path) => Load(path, typeof(Object));
	public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
	public static Object Load(string path, Type systemTypeInstance)
	{
		var type = systemTypeInstance ?? typeof(Object);
		if (typeof(Component).IsAssignableFrom(type)) return (Load(path, typeof(GameObject)) as GameObject)?.GetComponent(type);
		var file = Path.Combine(Root, path);
		if (type.IsAssignableFrom(typeof(GameObject)) && File.Exists(file + ".prefab.json"))
			return Cached(path, typeof(GameObject), () => LoadPrefab(path, file + ".prefab.json"));
		if (type.IsAssignableFrom(typeof(TextAsset)) && textExts.FirstOrDefault(e => File.Exists(file + e)) is string ext)
			return Cached(path, typeof(TextAsset), () => new TextAsset(File.ReadAllBytes(file + ext)) { name = Path.GetFileName(path) });
		if (type == typeof(Object))
		{
			var dir = Path.GetDirectoryName(file);
			var f = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(file) + ".*").FirstOrDefault() : null;
			var e = Path.GetExtension(f ?? "").ToLowerInvariant();
			type = e == ".png" || e == ".jpg" ? typeof(Texture2D) : e == ".wav" || e == ".mp3" || e == ".ogg" ? typeof(AudioClip) : null;
			return type == null ? null : Load(path, type);
		}
		if (type.IsAbstract || typeof(GameObject).IsAssignableFrom(type) || typeof(ScriptableObject).IsAssignableFrom(type) || type == typeof(TextAsset))
			return null;
		return Cached(path, type, () => Placeholder(path, type));
	}

	static Object Cached(string path, Type type, Func<Object> make)
	{
		if (!cache.TryGetValue((path, type), out var o) || !o) cache[(path, type)] = o = make();
		return o;
	}

	static Object Placeholder(string path, Type type)
	{
		var o = (Object)Activator.CreateInstance(type, true);
		o.name = Path.GetFileName(path);
		return o;
	}

	public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation();

	// ----- prefabs -----
	static GameObject LoadPrefab(string path, string file)
	{
		using var doc = JsonDocument.Parse(File.ReadAllText(file), new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true });
		var fixups = new List<Action<GameObject>>();
		GameObject root;
		Engine.building++;
		try
		{
			root = Build(doc.RootElement, fixups, path, g => cache[(path, typeof(GameObject))] = g);
			foreach (var f in fixups) f(root);
		}
		finally { Engine.building--; }
		return root;
	}

	static GameObject Build(JsonElement e, List<Action<GameObject>> fixups, string path, Action<GameObject> created = null)
	{
		var go = new GameObject(e.TryGetProperty("name", out var n) ? n.GetString() : Path.GetFileName(path));
		created?.Invoke(go);
		if (e.TryGetProperty("tag", out var tag)) go.tag = tag.GetString();
		if (e.TryGetProperty("layer", out var layer)) go.layer = layer.GetInt32();
		if (e.TryGetProperty("active", out var active)) go.self = active.GetBoolean();
		if (e.TryGetProperty("children", out var children))
			foreach (var c in children.EnumerateArray()) Build(c, fixups, path).transform.SetParent(go.transform, false);
		if (e.TryGetProperty("components", out var comps))
			foreach (var p in comps.EnumerateObject())
			{
				var typeName = p.Name.Split('#')[0].Trim();
				var type = FindType(typeName) ?? throw new InvalidOperationException("Prefab " + path + ": unknown component type " + typeName);
				var comp = type == typeof(Transform) ? go.transform : go.Attach((Component)Activator.CreateInstance(type, true));
				SetMembers(comp, p.Value, fixups, path);
			}
		return go;
	}

	static void SetMembers(object target, JsonElement fields, List<Action<GameObject>> fixups, string path)
	{
		const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		foreach (var p in fields.EnumerateObject())
		{
			FieldInfo f = null; PropertyInfo pr = null;
			for (var t = target.GetType(); t != null && f == null && pr == null; t = t.BaseType)
			{
				f = t.GetField(p.Name, all | BindingFlags.DeclaredOnly);
				if (f == null) pr = t.GetProperty(p.Name, all | BindingFlags.DeclaredOnly);
				if (pr != null && !pr.CanWrite) pr = null;
			}
			var type = f?.FieldType ?? pr?.PropertyType ?? throw new InvalidOperationException("Prefab " + path + ": " + target.GetType().Name + " has no field " + p.Name);
			Action<object> set = v => { if (f != null) f.SetValue(target, v); else pr.SetValue(target, v); };
			set(Value(p.Value, type, fixups, set, path));
		}
	}

	static object Value(JsonElement e, Type type, List<Action<GameObject>> fixups, Action<object> set, string path)
	{
		if (e.ValueKind == JsonValueKind.Null) return null;
		var u = Nullable.GetUnderlyingType(type) ?? type;
		if (typeof(Object).IsAssignableFrom(u))
		{
			var s = e.GetString();
			if (!s.StartsWith("#")) return Load(s, u);
			fixups.Add(root =>
			{
				var t = s.Length > 1 ? root.transform.Find(s.Substring(1)) : root.transform;
				if (t == null) throw new InvalidOperationException("Prefab " + path + ": no child " + s);
				set(u == typeof(GameObject) ? t.gameObject : u == typeof(Object) ? (object)t.gameObject : t.GetComponent(u));
			});
			return null;
		}
		if (u == typeof(string)) return e.ValueKind == JsonValueKind.String ? e.GetString() : e.GetRawText();
		if (u == typeof(bool)) return e.GetBoolean();
		if (u.IsEnum) return e.ValueKind == JsonValueKind.String ? Enum.Parse(u, e.GetString(), true) : Enum.ToObject(u, e.GetInt64());
		if (u.IsPrimitive || u == typeof(decimal)) return Convert.ChangeType(e.GetDouble(), u);
		if (e.ValueKind == JsonValueKind.Array)
		{
			var f = e.EnumerateArray().Select(x => x.ValueKind == JsonValueKind.Number ? x.GetSingle() : 0f).ToArray();
			float F(int i) => i < f.Length ? f[i] : 0f;
			if (u == typeof(Vector2)) return new Vector2(F(0), F(1));
			if (u == typeof(Vector3)) return new Vector3(F(0), F(1), F(2));
			if (u == typeof(Quaternion)) return f.Length == 4 ? new Quaternion(F(0), F(1), F(2), F(3)) : Quaternion.Euler(F(0), F(1), F(2));
			if (u == typeof(Color)) return new Color(F(0), F(1), F(2), f.Length > 3 ? F(3) : 1f);
			if (u == typeof(Rect)) return new Rect(F(0), F(1), F(2), F(3));
			var et = u.IsArray ? u.GetElementType() : u.GetGenericArguments().FirstOrDefault() ?? typeof(object);
			var items = e.EnumerateArray().ToList();
			var arr = Array.CreateInstance(et, items.Count);
			for (int i = 0; i < items.Count; i++)
			{
				int k = i;
				arr.SetValue(Value(items[i], et, fixups, v => arr.SetValue(v, k), path), i);
			}
			if (u.IsArray) return arr;
			var list = (IList)Activator.CreateInstance(u);
			foreach (var x in arr) list.Add(x);
			if (fixups.Count > 0) fixups.Add(_ => { for (int i = 0; i < arr.Length; i++) list[i] = arr.GetValue(i); });
			return list;
		}
		if (e.ValueKind == JsonValueKind.Object)
		{
			var o = Activator.CreateInstance(u, true);
			SetMembers(o, e, fixups, path);
			return o;
		}
		throw new InvalidOperationException("Prefab " + path + ": cannot read " + e + " as " + type.Name);
	}

	internal static Type FindType(string name)
	{
		if (types.TryGetValue(name, out var t)) return t;
		foreach (var n in new[] { name, "UnityEngine." + name })
			foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
				if ((t = asm.GetType(n)) != null) return types[name] = t;
		return null;
	}
}

public class TextAsset : Object
{
	readonly byte[] data;
	internal TextAsset() : this(new byte[0]) { }
	public TextAsset(string text) : this(System.Text.Encoding.UTF8.GetBytes(text)) { }
	internal TextAsset(byte[] bytes) { data = bytes; }
	public byte[] bytes => data;
	public string text => System.Text.Encoding.UTF8.GetString(data).TrimStart('\uFEFF');
	public override string ToString() => text;
}
