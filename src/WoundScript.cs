using System.Collections.Generic;
using UnityEngine;

public class WoundScript : MonoBehaviour
{
    /// <summary>
    /// Static, so this flag and woundTextures are shared by every wound and keep their values
    /// across scene loads.
    /// </summary>
    public static bool dictionaryInitialized;
    public float woundLastTime;
    public float fadeOutTime;
    public int woundLevel;
    public BodyPartType bodyPart;
    public WoundID woundID;

    /// <summary>
    /// Used as the texture dictionary key; with no Equals override, two keys match only when level,
    /// bodyPart and woundID are all equal.
    /// </summary>
    public struct WoundTextureKey
    {
        public int level;
        public BodyPartType bodyPart;
        public WoundID woundID;

        /// <summary>
        /// Chaining to this() zeroes every field first, so the constructor compiles even if its
        /// body leaves fields unassigned.
        /// </summary>
        public WoundTextureKey(int level, BodyPartType bodyPart, WoundID woundID) : this()
        {
        }
    }

    public static Dictionary<WoundTextureKey, Texture2D> woundTextures = null;

    protected virtual void Start()
    {
    }

    protected virtual void Update()
    {
    }

    public virtual void SetWoundImage(WoundID iWoundID, int iWoundLevel, float iDur)
    {
    }

    public virtual void SetWoundImage(WoundID iWoundID, int iWoundLevel)
    {
    }

    public virtual void ResetWoundDestroyTimer()
    {
    }

    public virtual void SetWoundDestroyTime(float iDur)
    {
    }

    /// <summary>
    /// Ticks the wound's timer from the body part's slow update.
    /// </summary>
    public void UpdateTimer(float iDeltaTime)
    {
    }

    public void RemoveWound()
    {
    }
}
