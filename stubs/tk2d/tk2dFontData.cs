// Stand-in for 2D Toolkit's font data asset, which a text mesh refers to.
using UnityEngine;

public class tk2dFontData : MonoBehaviour
{
}
