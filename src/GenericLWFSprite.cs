/*
 * Extends LWFSprite with an overrideDefaultScale flag and a virtual Start that subclasses can
 * override.
 */
using UnityEngine;

/// <summary>
///  Overrides LWFSprite 
/// </summary>
public class GenericLWFSprite : LWFSprite
{
	public bool overrideDefaultScale = false;
	
	protected virtual void Start()
	{
	}
	
}
