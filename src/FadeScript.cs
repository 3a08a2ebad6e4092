/*
 * Fades the alpha of whichever tk2d sprite, SpriteText and LWF sprite are on the object, all of
 * them together if several are. It is a state machine driven by Update: an optional delay, a fade
 * from the start to the end opacity, a hold, a fade back, then a loop or destruction. In Start it
 * can begin at fadeOutAmount, and when looping it begins a cycle with equal in and out times and
 * no hold. The FadeObject overloads start a new cycle from outside and reset the shared timer.
 */
using UnityEngine;

public class FadeScript : MonoBehaviour
{
    public bool startFaded;
    public bool loopFade;
    public float loopFadeDuration;
    public float fadeOutAmount;
    public float fadeInAmount;
    public float delayStart;
    public bool destroyInFadeObjectEnum;
    protected float fadeTimer;
    protected tk2dBaseSprite baseSprite;
    protected SpriteText baseText;
    protected LWFSprite baseLWFSprite;
    protected bool isDelayed;
    protected bool isFadingIn;
    protected bool isFading;
    protected float fadeTime;
    protected float startOpacity;
    protected float endOpacity;
    protected float holdTime;
    protected float fadeOutTime;
    protected bool isHolding;

    public void Start()
    {
        baseSprite = GetComponent<tk2dBaseSprite>();
        baseText = GetComponent<SpriteText>();
        baseLWFSprite = GetComponent<LWFSprite>();

        if (startFaded)
            SetOpacity(fadeOutAmount);
        // The delay is set only here, so it applies once, at the start.
        isDelayed = delayStart > 0;
        fadeTimer = 0;
        if (loopFade)
            FadeObject(fadeOutAmount, fadeInAmount, loopFadeDuration, 0, loopFadeDuration);
    }

    /// <summary>
    /// After the delay: fades to the end opacity, holds it, fades back to the start opacity, then
    /// starts again when looping or destroys the object when told to.
    /// </summary>
    public void Update()
    {
        // One timer serves the delay, fade and hold; a FadeObject call during the delay resets it,
        // so the delay counts again from that call.
        fadeTimer += Time.deltaTime;
        if (isDelayed)
        {
            if (fadeTimer < delayStart)
                return;
            isDelayed = false;
            fadeTimer = 0;
        }

        if (isFading)
        {
            float duration = isFadingIn ? fadeTime : fadeOutTime;
            // For example, fadeTime 2 and 0.5 s elapsed give t 0.25, so a fade from 0 to 1 shows
            // 0.25. A duration of 0 or less jumps straight to t 1.
            float t = duration > 0 ? Mathf.Min(fadeTimer / duration, 1f) : 1f;
            SetOpacity(isFadingIn ? Mathf.Lerp(startOpacity, endOpacity, t) : Mathf.Lerp(endOpacity, startOpacity, t));
            if (t < 1f)
                return;
            fadeTimer = 0;
            // The hold phase is entered if either the hold or the fade-back time is positive;
            // otherwise the cycle ends at the end opacity.
            if (isFadingIn && (holdTime > 0 || fadeOutTime > 0))
            {
                isFading = false;
                isHolding = true;
                return;
            }
            isFading = false;
            FinishFade();
        }
        else if (isHolding && fadeTimer >= holdTime)
        {
            // The fade back reuses isFading with isFadingIn cleared, so the lerp above runs from
            // the end to the start opacity over fadeOutTime.
            isHolding = false;
            isFading = true;
            isFadingIn = false;
            fadeTimer = 0;
        }
    }

    private void FinishFade()
    {
        // Each loop restarts from fadeOutAmount, snapping there, because FadeObject sets the start
        // opacity at once.
        if (loopFade)
            FadeObject(fadeOutAmount, fadeInAmount, loopFadeDuration, 0, loopFadeDuration);
        else if (destroyInFadeObjectEnum)
            Destroy(gameObject);
    }

    public void FadeObject(float iOpacity, float iDuration)
    {
        // A single fade from the current opacity with no hold and no return; the text stays at the
        // new opacity unless the object loops or is set to be destroyed.
        FadeObject(GetOpacity(), iOpacity, iDuration, 0, 0);
    }

    public void FadeObject(float iOriginalOpacity, float iOpacity, float iInDuration, float iStayDuration, float iOutDuration)
    {
        startOpacity = iOriginalOpacity;
        endOpacity = iOpacity;
        fadeTime = iInDuration;
        holdTime = iStayDuration;
        fadeOutTime = iOutDuration;
        // Snaps to the start opacity at once, so a new cycle does not blend from the old one.
        SetOpacity(iOriginalOpacity);
        isHolding = false;
        isFadingIn = true;
        isFading = true;
        fadeTimer = 0;
    }

    public void FadeObject(float iOpacity, float iInDuration, float iStayDuration, float iOutDuration)
    {
        FadeObject(GetOpacity(), iOpacity, iInDuration, iStayDuration, iOutDuration);
    }

    private float GetOpacity()
    {
        // Reads the first component found, in sprite, text, LWF order; with none of them the
        // opacity counts as 1.
        if (baseSprite != null) return baseSprite.color.a;
        if (baseText != null) return baseText.Color.a;
        if (baseLWFSprite != null) return baseLWFSprite.color.a;
        return 1f;
    }

    private void SetOpacity(float iOpacity)
    {
        // Keeps each component's RGB and replaces only the alpha.
        if (baseSprite != null) SetNewColor(baseSprite, new Color(baseSprite.color.r, baseSprite.color.g, baseSprite.color.b, iOpacity));
        if (baseText != null) SetNewColor(baseText, new Color(baseText.Color.r, baseText.Color.g, baseText.Color.b, iOpacity));
        if (baseLWFSprite != null) SetNewColor(baseLWFSprite, new Color(baseLWFSprite.color.r, baseLWFSprite.color.g, baseLWFSprite.color.b, iOpacity));
    }

    private void SetNewColor(tk2dBaseSprite iBaseSprite, Color iColor)
    {
        iBaseSprite.color = iColor;
    }

    private void SetNewColor(SpriteText iBaseText, Color iColor)
    {
        iBaseText.Color = iColor;
    }

    private void SetNewColor(LWFSprite iBaseLWFSprite, Color iColor)
    {
        iBaseLWFSprite.color = iColor;
    }
}
