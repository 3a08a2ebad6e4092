using System;
using UnityEngine;

/// <summary>
/// Per letter character texture and size information
/// </summary>
[System.Serializable]
public class tk2dFontChar
{
    /// @exclude
    public bool flipped = false;
    /// @exclude
    public float advance = 0;
    /// @exclude
    public int channel = 0; // Which channel this texture is packed in. Counted from the LSB, 0:Blue, 1:Green, 2:Red, 3:Alpha
}

/// <summary>
/// Kerning information for a single character
/// </summary>
[System.Serializable]
public class tk2dFontKerning
{
    /// @exclude
    public int c0 = 0;
    /// @exclude
    public int c1 = 0;
    /// @exclude
    public float amount = 0;
}

/// <summary>
/// Text Mesh data -- to be phased out.
/// </summary>
[System.Serializable]
public class tk2dTextMeshData
{
    /// <summary>
    /// Format version.
    /// </summary>
    public int version;

    /// <summary>
    /// A reference to the font object <see cref="tk2dFontData"/> that this <see cref="tk2dTextMesh"/> uses.
    /// </summary>
    public tk2dFontData font;

    /// <summary>
    /// String containing the text that this <see cref="tk2dTextMesh"/> is supposed to display.
    /// </summary>
    public string text;

    /// <summary>
    /// Should we use gradient defined in the font object <see cref="tk2dFontData"/>.
    /// </summary>
    public bool useGradient = false;

    /// <summary>
    /// The index of the color gradient texture associated with this <see cref="tk2dTextMesh"/>.
    /// </summary>
    public int textureGradient = 0;

    /// <summary>
    /// The <see cref="TextAnchor"/> of this <see cref="tk2dTextMesh"/> object.
    /// </summary>
    public TextAnchor anchor = TextAnchor.LowerLeft;

    /// <summary>
    /// The render layer that this <see cref="tk2dTextMesh"/> should be rendered on.
    /// </summary>
    public int renderLayer = 0;

    /// <summary>
    /// Should we use kerning defined in the font object <see cref="tk2dFontData"/>.
    /// </summary>
    public bool kerning = false;

    /// <summary>
    /// Describe amount of memory this <see cref="tk2dTextMesh"/> could potentially need.
    /// </summary>
    public int maxChars = 16;

    /// <summary>
    /// Do we parse the start and end commands enclosed with square brackets?
    /// </summary>
    public bool inlineStyling = false;

    /// <summary>
    /// Do we interpret non-printable characters encoded in the text fields and act appropriately.
    /// </summary>
    public bool formatting = false;

    /// <summary>
    /// Wrap width to use.
    /// </summary>
    public int wordWrapWidth = 0;

    /// <summary>
    /// Character spacing to use.
    /// </summary>
    public float spacing;

    /// <summary>
    /// Line spacing to use.
    /// </summary>
    public float lineSpacing;
}
