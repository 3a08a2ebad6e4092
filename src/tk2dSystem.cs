using System;
using UnityEngine;

/// <summary>
/// Serializable so entries can be stored. The list below always starts with a "Default" entry at
/// scale 1.
/// </summary>
[System.Serializable]
/// <summary>
/// Platform-specific asset data for \link tk2dSystem tk2dSystem \endlink
/// </summary>
public class tk2dAssetPlatform
{
    /// <summary>
    /// Platform name to match between data resident system asset data and runtime platform
    /// </summary>
    public string name = "";
    
    /// <summary>
    /// Scale of these assets relative to base scale.
    /// </summary>
    public float scale = 1.0f;

    /// <summary>
    /// Default constructor, simple object initialization
    /// </summary>
    /// <param name="name">"""PC""" """Mac""" or """DS""" for example</param>
    /// <param name="scale">Global scale factor for scaling resources</param>
    public tk2dAssetPlatform(string name, float scale) 
    {
        this.name = name;
        this.scale = scale;
    }
}

/// <summary>
/// Resource system for loading and accessing 2D Toolkit assets, sprites, particles and fonts
/// </summary>
/// @ingroup Core
public partial class tk2dSystem : ScriptableObject
{
    /// @cond HIDDEN
    /// <summary>
    /// GUID prefix to be prepended to all GUIDs within the 2DTK resource system
    /// ie. a guid might be tk2d/tk2d_155bd80d400f4c0fb22bfbb472fa53fe
    /// This is to make 2DTK guids easily identifiable
    /// </summary>
    public const string guidPrefix = "tk2d/tk2d_";

    /// <summary>
    /// Asset name of the resource system asset bundle
    /// </summary>
	public const string assetName = "tk2d/tk2dSystem";
    
    /// <summary>
    /// Asset file name of the resource system asset file
    /// </summary>
    public const string assetFileName = "tk2dSystem.asset";

    /// <summary>
    /// Array of platform names and asset scales
    /// </summary>
    [System.NonSerialized]
    public tk2dAssetPlatform[] assetPlatforms = new tk2dAssetPlatform[] {
        // if you need to define cross platform resource sizes
        // define them here

        // first item is the global scale of resources
        // second onwards are per platform multipliers
        new tk2dAssetPlatform("Default", 1.0f),
    };

    /// <summary>
    /// Private constructor. Instances come from Unity's ScriptableObject creation, never from new.
    /// </summary>
    tk2dSystem()
    {
    }

    /// <summary>
    /// Gets or sets the current platform for tk2dSystem.
    /// </summary>
    /// <value>
    /// The current platform.
    /// </value>
    public static string CurrentPlatform {
        // Both accessors go through Instance, not the static field, so the getter and setter can
        // apply their own logic.
        get {
            return Instance.GetCurrentPlatform();
        }
        set {
            Instance.SetCurrentPlatform(value);
        }
    }
    
    /// <summary>
    /// Static, so it is shared by every instance and not saved in the asset. It starts empty.
    /// </summary>
    static string currentPlatform = "";

    /// <summary>
    /// SerializeField keeps this private array saved in the asset. It starts with no entries.
    /// </summary>
    [SerializeField]
    tk2dResourceTocEntry[] allResourceEntries = new tk2dResourceTocEntry[] 
    {
    };

    // Singleton instance
    static tk2dSystem _inst = null;

    /// <summary>
    /// The resource system asset, loaded on first use, or a new one when there is none.
    /// </summary>
    public static tk2dSystem Instance {
        get {
            if (_inst == null)
                _inst = Resources.Load(assetName, typeof(tk2dSystem)) as tk2dSystem ?? ScriptableObject.CreateInstance<tk2dSystem>();
            return _inst;
        }
    }

    string GetCurrentPlatform() {
        return currentPlatform;
    }

    void SetCurrentPlatform(string iPlatform) {
        currentPlatform = iPlatform;
    }
    /// @endcond
}
