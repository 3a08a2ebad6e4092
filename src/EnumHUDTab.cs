/*
 * Tag component carrying a single HUDTab value, set in the inspector.
 */
using UnityEngine;

/// <summary>
/// Manually appended: EnumHUDTab
/// A simple static component that describes the HUD to open given the
/// parameter is correct
/// </summary>
public class EnumHUDTab : MonoBehaviour
{
    public HUDTab hudTab;
}
