// Stand-in for the LWF plug-in's movie clip: a named clip with child clips, created on first use, that remembers whether it plays or is hidden.
using System.Collections.Generic;

public class LWFMovieClip
{
	public string name;
	public float speed = 1;
	public bool isPlaying;
	public bool isLooping;
	public bool visible = true;
	public string currentClip;
	private LWFSprite sprite;
	private readonly Dictionary<string, LWFMovieClip> children = new Dictionary<string, LWFMovieClip>();

	public LWFMovieClip(string iName)
	{
		name = iName;
	}

	/// <summary>Plays the clip of that name inside this movie and returns it.</summary>
	public LWFMovieClip Get(string iClipName)
	{
		currentClip = iClipName;
		return GetChildMovieClip(iClipName);
	}

	public LWFMovieClip GetChildMovieClip(string iName)
	{
		LWFMovieClip child;
		if (!children.TryGetValue(iName, out child))
		{
			child = new LWFMovieClip(iName);
			children[iName] = child;
		}
		return child;
	}

	public LWFMovieClip GetChildMovieClip(string iPath, string iName)
	{
		return GetChildMovieClip(iPath).GetChildMovieClip(iName);
	}

	/// <summary>The sprite drawn inside this clip, made on first use with a renderer of its own.</summary>
	public LWFSprite GetChildLwfSprite(string iName)
	{
		if (sprite == null)
		{
			UnityEngine.GameObject go = new UnityEngine.GameObject(iName);
			go.AddComponent<UnityEngine.MeshRenderer>();
			sprite = go.AddComponent<LWFSprite>();
		}
		return sprite;
	}

	public bool ChildExists(string iName)
	{
		return children.ContainsKey(iName);
	}

	public void PlayLoop()
	{
		isPlaying = true;
		isLooping = true;
		visible = true;
	}

	public void Hide()
	{
		visible = false;
	}
}
