// Stand-in for UnityEngine's asset types: Texture, Texture2D (real pixels), AudioClip, AnimationClip,
// Material, Shader, Font, Sprite and Mesh. A placeholder (missing art) is a blank instance of these:
// a 1x1 clear texture, a clip lasting 1 s, a white material.
using System;
using System.Collections.Generic;

namespace UnityEngine;

/// <summary>
/// Holds assets in memory only: textures keep a readable pixel array, materials keep properties in
/// a dictionary by name, clips last one second unless set.
/// </summary>
public class Texture : Object
{
	internal int w = 1, h = 1;
	public virtual int width { get => w; set => w = value; }
	public virtual int height { get => h; set => h = value; }
}

public class Texture2D : Texture
{
	Color[] pixels;
	internal Texture2D() : this(1, 1) { }
	public Texture2D(int width, int height) { w = width; h = height; pixels = new Color[width * height]; }
	public override int width { get => w; set { } }
	public override int height { get => h; set { } }
	int Index(int x, int y) => Mathf.Clamp(y, 0, h - 1) * w + Mathf.Clamp(x, 0, w - 1);
	public Color GetPixel(int x, int y) => pixels[Index(x, y)];
	public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < w && y < h) pixels[y * w + x] = c; }
	public Color[] GetPixels() => (Color[])pixels.Clone();
	public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
	{
		var block = new Color[Math.Max(0, blockWidth * blockHeight)];
		for (int j = 0; j < blockHeight; j++)
			for (int i = 0; i < blockWidth; i++) block[j * blockWidth + i] = GetPixel(x + i, y + j);
		return block;
	}
	public void SetPixels(Color[] colors) => Array.Copy(colors, pixels, Math.Min(colors.Length, pixels.Length));
	public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
	{
		for (int j = 0; j < blockHeight; j++)
			for (int i = 0; i < blockWidth && j * blockWidth + i < colors.Length; i++) SetPixel(x + i, y + j, colors[j * blockWidth + i]);
	}
	/// <summary>
	/// Uploads nothing, unlike Unity's Apply, which sends the pixels to the GPU.
	/// </summary>
	public void Apply(bool updateMipmaps = true, bool makeNoLongerReadable = false) { }
}

public sealed class AudioClip : Object
{
	public float length { get; set; } = 1f;
}

public sealed class AnimationClip : Object
{
	public float length { get; set; } = 1f;
	public WrapMode wrapMode;
}

public class Material : Object
{
	readonly Dictionary<string, object> props = new Dictionary<string, object>();
	public Shader shader;
	public Material(Shader shader) { this.shader = shader; name = shader?.name; color = Color.white; }
	public Material(Material source) { shader = source.shader; name = source.name; foreach (var p in source.props) props[p.Key] = p.Value; }
	internal Material() : this((Shader)null) { }
	T Get<T>(string key, T dflt) => props.TryGetValue(key, out var v) ? (T)v : dflt;
	public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
	public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
	public Vector2 mainTextureOffset { get => GetTextureOffset("_MainTex"); set => SetTextureOffset("_MainTex", value); }
	public Vector2 mainTextureScale { get => GetTextureScale("_MainTex"); set => SetTextureScale("_MainTex", value); }
	public void SetTextureOffset(string name, Vector2 offset) => props[name + "#offset"] = offset;
	public Vector2 GetTextureOffset(string name) => Get(name + "#offset", Vector2.zero);
	public void SetTextureScale(string name, Vector2 scale) => props[name + "#scale"] = scale;
	public Vector2 GetTextureScale(string name) => Get(name + "#scale", Vector2.one);
	/// <summary>
	/// True only for properties set on this material, where Unity asks the shader.
	/// </summary>
	public bool HasProperty(string name) => props.ContainsKey(name);
	public void SetFloat(string name, float value) => props[name] = value;
	public float GetFloat(string name) => Get(name, 0f);
	public void SetColor(string name, Color value) => props[name] = value;
	public Color GetColor(string name) => Get(name, Color.white);
	public void SetTexture(string name, Texture value) => props[name] = value;
	public Texture GetTexture(string name) => Get<Texture>(name, null);
}

public sealed class Shader : Object
{
	/// <summary>
	/// Never null, unlike Unity's Find, which gives null for a shader it cannot find.
	/// </summary>
	public static Shader Find(string name) => new Shader { name = name };
}

public sealed class Font : Object { public Material material; }
public sealed class Sprite : Object { public Texture2D texture; public Rect rect; }
public sealed class Mesh : Object { public Vector3[] vertices = new Vector3[0]; public void Clear() => vertices = new Vector3[0]; }
