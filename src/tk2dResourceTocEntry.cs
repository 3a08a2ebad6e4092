using System;
using UnityEngine;

/// <summary>
/// One element of tk2dSystem.allResourceEntries, pairing a resource GUID with an asset's name and
/// GUID.
/// </summary>
[System.Serializable]
/// @cond HIDDEN*
/// <summary>
/// Describes a data-resident asset in 2D Toolkit, this is an element
/// </summary>
public class tk2dResourceTocEntry
{
	/// <summary>
	/// The resource ID
	/// </summary>
    public string resourceGUID;
	
	/// <summary>
	/// The name of the asset
	/// </summary>
	public string assetName;
	
	/// <summary>
	/// The GUID of the asset
	/// </summary>
	public string assetGUID;
}

/// @endcond
