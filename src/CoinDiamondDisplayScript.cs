/*
 * Counts the on-screen coin, diamond and heart totals up to a new value in visible steps instead
 * of jumping straight to it. Each of the three coroutines keeps its own running float between
 * runs. It sizes its step from the gap to the new total divided by TOTAL_INCREMENTS (0.7 s / 0.05
 * s, about 14 ticks). It then adds the step, waits 0.05 s and writes the truncated value through
 * the matching text setter, repeating until the value is within one of the target. A run that
 * finishes always ends by writing the exact integer target.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Attached to SpriteText to display animated text updates of coins/diamonds
/// </summary>
public class CoinDiamondDisplayScript : MonoBehaviour
{
    public SpriteText coinText;
    public SpriteText diamondText;
    public SpriteText reviveText;

    /// <summary>
    /// Value last shown on each counter, kept across runs so the next count-up starts from it
    /// rather than from zero; a completed count-up snaps it to the integer target.
    /// </summary>
    private float currentCoinDisplay;
    private float currentDiamondDisplay;
    private float currentReviveDisplay;

    // total time it'll take for the number counter to reach max value
    private static float TOTAL_ANIMATION_TIME = 0.7f;       
    
    // update coins every X seconds
    private static float DELAY_PER_INCREMENT = 0.05f;

    // the minimum increments of counter that the coin display can count in
    private static float MIN_COIN_ANIMATION = 0;

    // how many increments we have to do to reach max
    private static float TOTAL_INCREMENTS = TOTAL_ANIMATION_TIME / DELAY_PER_INCREMENT;
        
    /// <summary>
    /// Initialize as 0, or Actual Value - 50%
    /// </summary>
    void Start()
    {
        GameModel.updateCoinsDelegate += UpdateCoinsHandler;
        GameModel.updateDiamondsDelegate += UpdateDiamondsHandler;
        GameModel.updateHeartsDelegate += UpdateHeartsHandler;

        PlayerInfo player = GameModel.instance.playerModel.playerInfo;
        currentCoinDisplay = (int)player.coins;
        currentDiamondDisplay = (int)player.diamonds;
        currentReviveDisplay = player.revives;
        SetCoinText((int)currentCoinDisplay);
        SetDiamondText((int)currentDiamondDisplay);
        SetReviveText((int)currentReviveDisplay);
	}
    
    /// <summary>
    /// Coin Display: Updates only the text based on the parameter
    /// </summary>
    /// <param name="iAmount"></param>
    void SetCoinText(int iAmount)
    {
        coinText.Text = iAmount.ToString();
    }

    /// <summary>
    /// Diamond Display: Updates only the text based on the parameter
    /// </summary>
    /// <param name="iAmount"></param>
    void SetDiamondText(int iAmount)
    {
        diamondText.Text = iAmount.ToString();
    }

    /// <summary>
    /// Revives Display: Updates only the text based on the parameter
    /// </summary>
    /// <param name="iAmount"></param>
    void SetReviveText(int iAmount)
    {
        reviveText.Text = iAmount.ToString();
    }
    
    void OnDestroy()
    {
        GameModel.updateCoinsDelegate -= UpdateCoinsHandler;
        GameModel.updateDiamondsDelegate -= UpdateDiamondsHandler;
        GameModel.updateHeartsDelegate -= UpdateHeartsHandler;
    }
    
    /// <summary>
    /// 2 second delay and call function to add incremental coins update
    /// </summary>
    /// <param name="iCoins"></param>
    protected void UpdateCoinsHandler(float iCoins)
    {
        StopCoroutine("CoinsInitCast");
        StartCoroutine("CoinsInitCast", iCoins);
    }

	/// <summary>
    /// 2 second delay and call function to add incremental diamonds update
    /// </summary>
    /// <param name="iDiamonds"></param>
    protected void UpdateDiamondsHandler(float iDiamonds)
    {
        StopCoroutine("DiamondsInitCast");
        StartCoroutine("DiamondsInitCast", iDiamonds);
    }

    /// <summary>
    /// 2 second delay and call function to add incremental hearts update
    /// </summary>
    /// <param name="iRevives"></param>
    protected void UpdateHeartsHandler(int iRevives)
    {
        StopCoroutine("HeartsInitCast");
        StartCoroutine("HeartsInitCast", (float)iRevives);
    }

    /**
     * These coroutine functions are seperate and unreduced
     * to optimize performance and memory when called in real-time
     * */
    // coroutine update coins to total amount over fixed set time
    IEnumerator CoinsInitCast(float iCoins) {
        // get total amount
        float targetAmount = iCoins;
        // The float target is truncated toward zero, so 99.9 coins ends on 99; this int is both
        // the loop's stop point and the value written at the very end.
        int finalCoinDisplayValue = (int) targetAmount;
        //calculate increment of coin amount
        float incoinCount = (targetAmount - currentCoinDisplay) / TOTAL_INCREMENTS;
        
        // only iterate if increment is not small, so that we can speed up the coin counter if needed
        if( incoinCount > MIN_COIN_ANIMATION ){
            // Reached only when the target is above the current display, since MIN_COIN_ANIMATION
            // is 0; a drop or unchanged total goes straight to the final write and leaves
            // currentCoinDisplay as it was. Steps are whole numbers of at least 1, so small gaps
            // count one by one and can outlast TOTAL_ANIMATION_TIME: from 0 to 20 the raw step is
            // about 1.43, the step is 1 and the loop runs 19 ticks, roughly 0.95 s.
            int incrementCoinDisplay = Mathf.Max(1, (int) incoinCount);
            // Always ends, because the step is at least 1 and the value only grows, so it must
            // reach the exit test's range.
            while(true) {
                // update coin text
                currentCoinDisplay += incrementCoinDisplay;
                // The running value moves before the wait and the text follows after it;
                // WaitForSeconds runs on scaled time, so a changed time scale speeds up or slows
                // down the count.
                yield return new WaitForSeconds(DELAY_PER_INCREMENT);
                SetCoinText((int)currentCoinDisplay);
            
                // break out of loop
                int tmpValue = (int) currentCoinDisplay;
                // Ends once the value is within one of the target or past it; the second test
                // already covers the first. From 0 to 100 the step is 7, tick 14 gives 98 and 99
                // is still below 100, so tick 15 reaches 105 and exits; that 105 is overwritten by
                // the final write in the same frame, so it is never drawn.
                if( tmpValue == finalCoinDisplayValue ||  tmpValue+1 >= finalCoinDisplayValue ){
                    // set it to a round number if required
                    currentCoinDisplay = finalCoinDisplayValue;
                    // Snapping the stored value means the next run measures its gap from the true
                    // total, not from an overshoot such as 105.
                    break;
                }
            }
        }
        
        // finishing off display
        SetCoinText(finalCoinDisplayValue);
    }

    // coroutine update diamonds to total amount over a fixed set time
    IEnumerator DiamondsInitCast(float iDiamonds) {
        // get total amount
        float targetAmount = iDiamonds;
        // Same scheme as the coin counter but with its own running value, so coins and diamonds
        // can count at the same time without touching each other's state.
        int finalDiamondDisplayValue = (int) targetAmount;
        //calculate increment of diamond amount
        float inDiamondCount = (targetAmount - currentDiamondDisplay) / TOTAL_INCREMENTS;
        
        if( inDiamondCount > MIN_COIN_ANIMATION ){
            int incrementDiamondDisplay = Mathf.Max(1, (int) inDiamondCount);                    
            while(true) {
                // update diamond text
                currentDiamondDisplay += incrementDiamondDisplay;
                yield return new WaitForSeconds(DELAY_PER_INCREMENT);
                SetDiamondText((int)currentDiamondDisplay);

                // break out of loop
                int tmpValue = (int) currentDiamondDisplay;
                if( tmpValue == finalDiamondDisplayValue ||  tmpValue+1 >= finalDiamondDisplayValue ){
                    currentDiamondDisplay = finalDiamondDisplayValue;
                    break;
                }
            }
        }
        
        // finishing off display
        SetDiamondText(finalDiamondDisplayValue);
    }

    // coroutine update revives to total amount over a fixed set time
    IEnumerator HeartsInitCast(float iRevives) {
        // get total amount
        float targetAmount = iRevives;
        // Hearts come in as a float and are truncated the same way before counting.
        int finalReviveDisplayValue = (int) targetAmount;
        //calculate increment of revive amount
        float inReviveCount = (targetAmount - currentReviveDisplay) / TOTAL_INCREMENTS;
        
        if( inReviveCount > MIN_COIN_ANIMATION ){
            int incrementReviveDisplay = Mathf.Max(1, (int) inReviveCount);
            while(true) {                
                // update revives text
                currentReviveDisplay += incrementReviveDisplay;
                yield return new WaitForSeconds(DELAY_PER_INCREMENT);
                SetReviveText((int)currentReviveDisplay);

                // break out of loop
                int tmpValue = (int) currentReviveDisplay;
                // Same within-one exit and snap as the coin loop.
                if( tmpValue == finalReviveDisplayValue ||  tmpValue+1 >= finalReviveDisplayValue ){
                    currentReviveDisplay = finalReviveDisplayValue;
                    break;
                }
            }
        }
        
        // finishing off display
        SetReviveText(finalReviveDisplayValue);
    }
}
