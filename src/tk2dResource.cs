using UnityEngine;

/// <summary>
/// @cond HIDDEN
/// For internal use only
/// </summary>
public class tk2dResource : ScriptableObject
{
    // this is a complicated class, however nothing in here is important for public use
    // it is just a wrapped reference where assets are stored since Unity3.4 does not let you do this yet
    // all of these references exist here only to avoid reference fix ups when library changes
    // they are completely internal

    public Object objectReference;
}
/// @endcond
