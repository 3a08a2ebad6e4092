/*
 * Shows a speech bubble's text, optionally trailing a boss transform at a fixed offset, and fades
 * the text in and out with a coroutine. Start measures the offset and sets the font for the
 * current language. The font is set again whenever the language changes. Each frame the bubble
 * follows the boss if it should, and a click or a new touch starts a fade-out while the text is
 * visible. Both fade calls stop running coroutines first, so the latest call wins.
 */
using UnityEngine;
using System.Collections;

public class BubbleScript : MonoBehaviour
{
    public SpriteText bubbleText;
    
    /// <summary>
    /// Only SetBossTransform sets this, so a boss assigned in the inspector alone has its offset
    /// measured but is not followed.
    /// </summary>
    private bool followBoss;
    public Transform bossTransform;

    /// <summary>
    /// Measured once in Start; if no boss is set by then, both stay 0 and a boss given later is
    /// tracked at its own position.
    /// </summary>
    private float X_OFFSSET;
    private float Y_OFFSSET;

    private bool isFadeingOut;
    private bool isFadeingIn;

    private const float DEFAULT_FADE_TIME = 0.3f;

    private void Start()
    {
        // Removed again in OnDestroy, so a destroyed bubble is not called on language changes.
        GameModel.changedLanguageDelegate += ChangedLanguageHandler;
        SetFont();
        if ( bossTransform != null )
        {
            X_OFFSSET = transform.position.x - bossTransform.position.x;
            Y_OFFSSET = transform.position.y - bossTransform.position.y;
        }
        // FadeInText may run before Start, for example right after instantiation; hiding here
        // would undo it.
        if ( !isFadeingIn )
            bubbleText.Hide(true);
    }

    private void OnDestroy()
    {
        GameModel.changedLanguageDelegate -= ChangedLanguageHandler;
    }

    private void ChangedLanguageHandler(Language iLanguage)
    {
        SetFont();
    }

    private void SetFont()
    {
        GameModel.instance.fontModel.SetBossTalkBubbleFont(bubbleText);
    }

    public void SetBossTransform(Transform iBossTransform)
    {
        bossTransform = iBossTransform;
        // Passing null stops following and leaves the bubble where it is.
        followBoss = iBossTransform != null;
    }

    private void Update()
    {
        if ( followBoss && bossTransform != null )
            transform.position = new Vector3(bossTransform.position.x + X_OFFSSET, bossTransform.position.y + Y_OFFSSET, transform.position.z);
        CheckForTouches();
    }

    /// <summary>
    /// A tap while the bubble shows sends it away.
    /// </summary>
    private void CheckForTouches()
    {
        // A tap during a fade-in still counts and turns it into a fade-out from the current alpha.
        if ( !bubbleText.IsVisible() || isFadeingOut )
            return;
        bool tapped = Input.GetMouseButtonDown(0);
        foreach ( Touch touch in Input.touches )
            tapped |= touch.phase == TouchPhase.Began;
        if ( tapped )
            FadeOutText();
    }

    public void SetText(string iText)
    {
        bubbleText.Text = iText;
    }

    public void FadeInText()
    {
        FadeInText(DEFAULT_FADE_TIME);
    }

    public void FadeInText(float iDur)
    {
        // Keeps a single Fade running; this also stops any other coroutine on this behaviour.
        StopAllCoroutines();
        isFadeingOut = false;
        isFadeingIn = true;
        // Shown before the ramp starts, which begins from the current alpha; after a full fade-out
        // that is 0 to 1.
        bubbleText.Hide(false);
        StartCoroutine(Fade(1, iDur));
    }

    public void FadeOutText()
    {
        FadeOutText(DEFAULT_FADE_TIME);
    }

    public void FadeOutText(float iDur)
    {
        StopAllCoroutines();
        isFadeingIn = false;
        isFadeingOut = true;
        StartCoroutine(Fade(0, iDur));
    }

    /// <summary>
    /// Brings the text's alpha to iAlpha over iDur seconds; at 0 the bubble hides.
    /// </summary>
    private IEnumerator Fade(float iAlpha, float iDur)
    {
        Color color = bubbleText.Color;
        // Starting from the current alpha lets an interrupted fade carry on without a jump.
        float startAlpha = color.a;
        for ( float time = 0; time < iDur; time += Time.deltaTime )
        {
            // With iDur 0.3 and 0.15 s elapsed fading 1 to 0, alpha is 0.5.
            color.a = Mathf.Lerp(startAlpha, iAlpha, time / iDur);
            bubbleText.Color = color;
            yield return null;
        }
        // The loop exits before t reaches 1, and is skipped when iDur <= 0, so the exact target is
        // set here.
        color.a = iAlpha;
        bubbleText.Color = color;
        isFadeingIn = false;
        isFadeingOut = false;
        if ( iAlpha <= 0 )
            bubbleText.Hide(true);
    }
}
