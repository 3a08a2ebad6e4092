/*
 * Level-up popup component holding a sound clip, rank, level, reward and new-rank text objects, a
 * star trail, congratulation and bonus texts, panel objects and a location, and psLeft and
 * psRight. SetNewRank takes the new and old rank as strings, SetNewLevel an int level and
 * SetNewReward an int reward. A private PanelScript reference reaches the panel functions.
 */
using UnityEngine;

/// <summary>
/// Handle the animation pop up panel that simulates star and rank in a cool way
/// </summary>
public class LevelUpPanelScript : MonoBehaviour
{
    /// <summary>
    /// sound clip to play during the star gather crescendo-ish effect for panel
    /// </summary>
    public AudioClip levelUpSound;
    /// <summary>
    /// These labels are plain GameObjects rather than SpriteText, unlike congratulationText and
    /// bonusText below.
    /// </summary>
    public GameObject RankText;
    public GameObject LevelText;
    public GameObject RewardText;
    public GameObject NewRankText;
    public GameObject StarTrail;
    public SpriteText congratulationText;
    public SpriteText bonusText;
    public GameObject panelObjects;
    public GameObject panelLocation;
    public GameObject psLeft;
    public GameObject psRight;
    
    /// <summary>
    /// container reference to get access to panel specific or panelmodel functions
    /// </summary>
    private PanelScript levelUpPanelScript;

	// Use this for initialization
	void Start()
    {
        levelUpPanelScript = GetComponent<PanelScript>();
        congratulationText.Text = Localization.Localize("LEVEL_UP_PANEL_CONGRATULATION");
        bonusText.Text = Localization.Localize("LEVEL_UP_PANEL_BONUS");
        SetFont();
        SoundManager.PlaySound(levelUpSound, gameObject, true);
        iTween.MoveTo(panelObjects, iTween.Hash("position", panelLocation.transform.position, "time", 0.5f));
        psLeft.particleSystem.Play();
        psRight.particleSystem.Play();
	}

    private void SetFont()
    {
        FontModel fontModel = GameModel.instance.fontModel;
        fontModel.SetLevelUpPanelRankFont(NewRankText.GetComponent<SpriteText>());
        fontModel.SetLevelUpPanelCongratulationFont(congratulationText);
        fontModel.SetLevelUpPanelBonusLabelFont(bonusText);
    }

    /// <summary>
    /// Properly set the rank with anitmation from parent called, we have subscribed the font
    /// for important animation text
    /// </summary>
    /// <param name="iRank"></param>
    public void SetNewRank(string iRank, string iOldRank)
    {
        RankText.GetComponent<SpriteText>().Text = iOldRank;
        NewRankText.GetComponent<SpriteText>().Text = iRank;
        // A new rank title pops out over the old one.
        if (iRank != iOldRank)
            iTween.PunchScale(NewRankText, new Vector3(0.5f, 0.5f, 0f), 1f);
    }

    /// <summary>
    /// Properly set level with animation text from parent call, wrapper around the start
    /// incase future implementation requires async delegation
    /// </summary>
    /// <param name="iLevel"></param>
    public void SetNewLevel(int iLevel)
    {
        LevelText.GetComponent<SpriteText>().Text = string.Format(Localization.Localize("LEVEL_UP_PANEL_LEVEL"), iLevel);
    }

    /// <summary>
    /// Properly set the reward with animation text from parent call, wrapper around the start
    /// incase future implementation requires async delegation
    /// </summary>
    /// <param name="iReward"></param>
    public void SetNewReward(int iReward)
    {
        RewardText.GetComponent<SpriteText>().Text = "+" + iReward;
    }
}
