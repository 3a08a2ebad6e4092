/*
 * Shows a timed wound picture on this object's renderer for one body part. Textures are loaded
 * from Resources by body part, wound ID and level and cached in a dictionary shared by all
 * instances, so each combination is loaded once. The renderer stays off until SetWoundImage is
 * called. UpdateTimer must be called with the elapsed time, since Update is empty. It keeps the
 * wound opaque for its duration, fades its alpha over fadeOutTime, then hides it.
 */
using System.Collections.Generic;
using UnityEngine;

public class WoundScript : MonoBehaviour
{
    public static bool dictionaryInitialized;
    public float woundLastTime;
    public float fadeOutTime;
    public int woundLevel;
    public BodyPartType bodyPart;
    public WoundID woundID;

    /// <summary>
    /// Used as a dictionary key through the default struct equality, which compares all three
    /// fields.
    /// </summary>
    public struct WoundTextureKey
    {
        public int level;
        public BodyPartType bodyPart;
        public WoundID woundID;

        public WoundTextureKey(int level, BodyPartType bodyPart, WoundID woundID) : this()
        {
            this.level = level;
            this.bodyPart = bodyPart;
            this.woundID = woundID;
        }
    }

    public static Dictionary<WoundTextureKey, Texture2D> woundTextures = null;

    /// <summary>
    /// Seconds the shown wound has been on; negative while no wound shows.
    /// </summary>
    private float woundTime = -1;
    private float woundDuration;

    protected virtual void Start()
    {
        if ( !dictionaryInitialized )
        {
            woundTextures = new Dictionary<WoundTextureKey, Texture2D>();
            dictionaryInitialized = true;
        }
        // Hides only when no wound has been set yet, so a SetWoundImage call made before Start
        // keeps showing.
        if ( woundTime < 0 )
            renderer.enabled = false;
    }

    protected virtual void Update()
    {
    }

    /// <summary>
    /// Shows a wound's picture for its level and this slot's body part, for iDur seconds (a negative
    /// duration keeps woundLastTime).
    /// </summary>
    public virtual void SetWoundImage(WoundID iWoundID, int iWoundLevel, float iDur)
    {
        woundID = iWoundID;
        woundLevel = iWoundLevel;
        WoundTextureKey key = new WoundTextureKey(iWoundLevel, bodyPart, iWoundID);
        Texture2D texture;
        // Covers a call made before any instance's Start has created the cache.
        if ( woundTextures == null )
            woundTextures = new Dictionary<WoundTextureKey, Texture2D>();
        if ( !woundTextures.TryGetValue(key, out texture) )
        {
            // The path is the body part, wound ID and level joined by underscores, for example
            // level 2 ends in "_2". A missing texture loads as null and is cached as null, so it
            // is not looked up again.
            texture = Resources.Load<Texture2D>("Textures/Wounds/" + bodyPart + "_" + iWoundID + "_" + iWoundLevel);
            woundTextures[key] = texture;
        }
        renderer.material.mainTexture = texture;
        // White with full alpha undoes a fade left from a previous wound.
        renderer.material.color = Color.white;
        renderer.enabled = true;
        // Changing woundLastTime later affects only wounds set after the change.
        woundDuration = iDur >= 0 ? iDur : woundLastTime;
        woundTime = 0;
    }

    public virtual void SetWoundImage(WoundID iWoundID, int iWoundLevel)
    {
        SetWoundImage(iWoundID, iWoundLevel, -1);
    }

    public virtual void ResetWoundDestroyTimer()
    {
        if ( woundTime < 0 )
            return;
        // Restarts the same duration from now and clears any fade; it does nothing while no wound
        // shows.
        woundTime = 0;
        renderer.material.color = Color.white;
    }

    public virtual void SetWoundDestroyTime(float iDur)
    {
        woundLastTime = iDur;
    }

    /// <summary>
    /// Ticks the wound's timer from the body part's slow update: past its time the wound fades out
    /// over fadeOutTime, then goes.
    /// </summary>
    public void UpdateTimer(float iDeltaTime)
    {
        if ( woundTime < 0 )
            return;
        woundTime += iDeltaTime;
        // For example, duration 3 and fadeOutTime 1 at woundTime 3.5 give fade 0.5 and alpha 0.5;
        // at 4 the wound is removed. A fadeOutTime of 0 removes it as soon as its duration ends.
        float fade = woundTime - woundDuration;
        if ( fade >= fadeOutTime )
            RemoveWound();
        else if ( fade > 0 )
            renderer.material.color = new Color(1, 1, 1, 1 - fade / fadeOutTime);
    }

    public void RemoveWound()
    {
        woundTime = -1;
        renderer.enabled = false;
    }
}
