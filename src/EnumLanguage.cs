/*
 * Tag component carrying a single Language value, settable in the inspector or at runtime.
 */
using UnityEngine;

/// <summary>
/// Appended at Run-time: LANGUAGE
/// This describes the language type and passes this to TranslationScript
/// to evaluate which text to change if required
/// </summary>
public class EnumLanguage : MonoBehaviour
{
    public Language language;
}
