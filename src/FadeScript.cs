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
    /// <summary>
    /// Three renderer kinds can be faded: a 2D Toolkit sprite, EZ GUI text and an LWF sprite.
    /// </summary>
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

    /// <summary>
    /// These are public, so other scripts can call Start and Update directly; Unity invokes them
    /// either way.
    /// </summary>
    public void Start()
    {
    }

    public void Update()
    {
    }

    public void FadeObject(float iOpacity, float iDuration)
    {
    }

    /// <summary>
    /// The five-argument form takes the starting opacity first; the four-argument form leaves it
    /// out.
    /// </summary>
    public void FadeObject(float iOriginalOpacity, float iOpacity, float iInDuration, float iStayDuration, float iOutDuration)
    {
    }

    public void FadeObject(float iOpacity, float iInDuration, float iStayDuration, float iOutDuration)
    {
    }

    private void SetNewColor(tk2dBaseSprite iBaseSprite, Color iColor)
    {
    }

    private void SetNewColor(tk2dTextMesh iBaseText, Color iColor)
    {
    }

    private void SetNewColor(LWFSprite iBaseLWFSprite, Color iColor)
    {
    }
}
