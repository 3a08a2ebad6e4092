using UnityEngine;

/// <summary>
/// Speech bubble label that can track the boss; bubbleText is the EZ GUI text it shows.
/// </summary>
public class BubbleScript : MonoBehaviour
{
    public SpriteText bubbleText;
    
    /// <summary>
    /// followBoss is private, while bossTransform can be set in the Inspector as well as through
    /// SetBossTransform.
    /// </summary>
    private bool followBoss;
    public Transform bossTransform;

    private float X_OFFSSET;
    private float Y_OFFSSET;

    private bool isFadeingOut;
    private bool isFadeingIn;

    private void Start()
    {
    }

    private void ChangedLanguageHandler(Language iLanguage)
    {
    }

    private void SetFont()
    {
    }

    public void SetBossTransform(Transform iBossTransform)
    {
    }

    private void Update()
    {
    }

    private void CheckForTouches()
    {
    }

    public void SetText(string iText)
    {
    }

    public void FadeInText()
    {
    }

    public void FadeInText(float iDur)
    {
    }

    public void FadeOutText()
    {
    }

    public void FadeOutText(float iDur)
    {
    }
}
