/*
 * One objective: its ID, category and state, title and description text, coin, diamond, heart and
 * XP rewards, current and total progress, a diamond price to skip, and a prestige mode. All values
 * are readable outside but privately set. Public methods name the lifecycle steps, alongside a
 * private SetObjectiveState. A static delegate reports completion by objective ID.
 */
using UnityEngine;

public class ObjectiveInfo
{
    public delegate void CompleteObjectiveDelegate(ObjectiveID iObjectiveID);
    /// <summary>
    /// Static, so one subscriber hears completions of every objective; invoking it with no handlers
    /// throws NullReferenceException.
    /// </summary>
    public static CompleteObjectiveDelegate completeObjectiveDelegate;

    private ObjectiveID mObjectiveID;
    private ObjectiveCategory mObjectiveCategory;
    private ObjectiveState mObjectiveState;
    private string[] mTitle;
    private string[] mDescription;
    private int mRewardCoin;
    private int mRewardDiamond;
    private int mRewardHeart;
    private int mRewardXP;
    /// <summary>
    /// Integer fields: currentProgress / totalProgress truncates, so 3 / 10 gives 0. Cast to float
    /// first, and note that a totalProgress of 0 makes integer division throw
    /// DivideByZeroException.
    /// </summary>
    private int mCurrentProgress;
    private int mTotalProgress;
    private int mSkipDiamond;
    private int mPrestigeMode;

    public ObjectiveInfo(ObjectiveID iObjectiveID, ObjectiveCategory iObjectiveCategory, ObjectiveState iObjectiveState,
                         string[] iTitle, string[] iDescription,
                         int iRewardCoin, int iRewardDiamond, int iRewardHeart, int iRewardXP,
                         int iCurrentProgress, int iTotalProgress, int iSkipDiamond, int iPrestigeMode)
    {
        objectiveID = iObjectiveID;
        objectiveCategory = iObjectiveCategory;
        objectiveState = iObjectiveState;
        title = iTitle;
        description = iDescription;
        rewardCoin = iRewardCoin;
        rewardDiamond = iRewardDiamond;
        rewardHeart = iRewardHeart;
        rewardXP = iRewardXP;
        currentProgress = iCurrentProgress;
        totalProgress = iTotalProgress;
        skipDiamond = iSkipDiamond;
        prestigeMode = iPrestigeMode;
    }

    public ObjectiveID objectiveID
    {
        get { return mObjectiveID; }
        private set { mObjectiveID = value; }
    }

    public ObjectiveCategory objectiveCategory
    {
        get { return mObjectiveCategory; }
        private set { mObjectiveCategory = value; }
    }

    public ObjectiveState objectiveState
    {
        get { return mObjectiveState; }
        private set { mObjectiveState = value; }
    }

    public string[] title
    {
        // Returns the array itself, so callers can change its entries despite the private setter.
        get { return mTitle; }
        private set { mTitle = value; }
    }

    public string[] description
    {
        get { return mDescription; }
        private set { mDescription = value; }
    }

    public int rewardCoin
    {
        get { return mRewardCoin; }
        private set { mRewardCoin = value; }
    }

    public int rewardDiamond
    {
        get { return mRewardDiamond; }
        private set { mRewardDiamond = value; }
    }

    public int rewardHeart
    {
        get { return mRewardHeart; }
        private set { mRewardHeart = value; }
    }

    public int rewardXP
    {
        get { return mRewardXP; }
        private set { mRewardXP = value; }
    }

    public int currentProgress
    {
        get { return mCurrentProgress; }
        private set { mCurrentProgress = value; }
    }

    public int totalProgress
    {
        get { return mTotalProgress; }
        private set { mTotalProgress = value; }
    }

    public int skipDiamond
    {
        get { return mSkipDiamond; }
        private set { mSkipDiamond = value; }
    }

    public int prestigeMode
    {
        get { return mPrestigeMode; }
        private set { mPrestigeMode = value; }
    }


    public void HideObjective()
    {
        SetObjectiveState(ObjectiveState.HIDDEN);
    }

    public void StartObjective()
    {
        SetObjectiveState(ObjectiveState.ACTIVE);
    }

    public void SkipObjective(bool setAsLast)
    {
        SetObjectiveState(ObjectiveState.SKIPPED);
    }

    public void CompleteObjective()
    {
        SetObjectiveState(ObjectiveState.COMPLETED);
        if (completeObjectiveDelegate != null)
            completeObjectiveDelegate(objectiveID);
    }

    public void CollectObjective(bool setAsLast)
    {
        SetObjectiveState(ObjectiveState.COLLECTED);
    }

    private void SetObjectiveState(ObjectiveState iState)
    {
        objectiveState = iState;
    }

    /// <summary>
    /// AddProgress takes a delta while SetProgress takes an absolute value. Int addition is
    /// unchecked by default, so a sum past int.MaxValue wraps to a negative number.
    /// </summary>
    public void AddProgress(int amount)
    {
        SetProgress(currentProgress + amount);
    }

    /// <summary>
    /// Kept at the total; an active objective that reaches it is completed.
    /// </summary>
    public void SetProgress(int amount)
    {
        currentProgress = Mathf.Min(amount, totalProgress);
        if (currentProgress >= totalProgress && objectiveState == ObjectiveState.ACTIVE)
            CompleteObjective();
    }

    public void UpdateTotalProgress(int newTotal)
    {
        totalProgress = newTotal;
    }
}
