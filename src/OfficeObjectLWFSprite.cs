/*
 * An office stage sprite that holds the texture it is drawn with. On the first Awake it copies the
 * texture name table into a static list shared by every instance.
 */
using System.Collections.Generic;
using UnityEngine;

public class OfficeObjectLWFSprite : StageObjectLWFSprite {
	protected static string[] texturePaths = new string[] {
		"office_colorcart2_lwf1",
		"office_colorcart2_lwf2",
		"office_plane1_lwf1",
		"office_plane1_lwf2",
		"office_plane1_lwf3",
		"office_whitecart2_lwf1",
		"office_whitecart2_lwf2",
		"office_worker_lwf_4",
		"office_worker_lwf_4_red",
		"office_worker_lwf_2",
		"office_worker_lwf_2_brown"
	};
	
	protected static List<string> availableTextures = null;
	
	/// <summary>
	/// The texture this office object's LWF is drawn with, one of texturePaths.
	/// </summary>
	public Texture2D LWFObject;
	
	protected override void Awake()
	{
		// The list is static and built only once, so later instances and later scene loads reuse
		// it rather than refill it.
		if(availableTextures == null)
		{
			availableTextures = new List<string>(texturePaths);
		}
		base.Awake();
	}
	
	protected static void Reset()
	{
		
	}
}
