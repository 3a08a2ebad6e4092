using UnityEngine;

/// <summary>
/// One row of the scratch card prize table: prize sprites, amount, multiplier and step-by-step
/// highlights.
/// </summary>
public class ScratchPrizeRowScript : MonoBehaviour 
{
    /// <summary>
    /// The callback gets the row itself so the handler knows which row paid out.
    /// </summary>
    public delegate void RewardForPrize(ScratchPrizeRowScript iPrizeRowScript);
    
    public tk2dSprite[] prizeSprites;
    public tk2dSprite[] prizeBgSprites;
    
    public tk2dSprite[] highlightSprites;

    public GHSpriteText prizeAmount;
    public GHSpriteText multiplierText;

    private int highlightCount;
    private int maxHighlightCount;

    public RewardForPrize rewardForPrizeCallback;

    /// <summary>
    /// The prize this row pays: its kind, its slot on the card and its amount.
    /// </summary>
    public RewardID rewardID;
    public int prizeIndex;
    public int rewardAmount;

	// Use this for initialization
	public void Start () 
	{
	}

    public void SetPrizeSprites(string iSpriteName)
    {

    }

    public void SetMaxHighlightCount(int iCount)
    {

    }

    public void ResetMaxHighlightCount()
    {

    }

    public void ClearHighlights()
    { 

    }

    public void ShowNextHighlight()
    {

    }

    public void SetPrizeAmount(int amount)
    {

    }
}
