using UnityEngine;

public class EveryplayManager : MonoBehaviour
{
    /// <summary>
    /// Static flags start false and are shared by every instance across scene loads.
    /// </summary>
    private static bool everyplaySpawned = false;
    private static bool canRecordEveryplayVideo = false;
    private static bool canViewEveryplayUI = false;
    private static bool isConfigured = false;

    /// <summary>
    /// A private constructor stops other classes from calling new; Unity still creates the
    /// component itself.
    /// </summary>
    private EveryplayManager()
    {
    }

    public static bool recordedAtLeastOnce
    {
        get;
        private set;
    }

    /// <summary>
    /// Once configured, each boss fight is recorded from the last death to the next one.
    /// </summary>
    private void Start()
    {
        ConfigureEveryplay();
        if (canViewEveryplayUI)
            HUD.instance.ShowEveryplayButton();
        StartRecording();
        WeaponManager.BossDeathDelegate += BossDeathHandler;
    }

    private void OnDestroy()
    {
        WeaponManager.BossDeathDelegate -= BossDeathHandler;
    }

    /// <summary>
    /// The recording goes on a moment after the death, then the replay button offers it.
    /// </summary>
    private void BossDeathHandler(bool iIsDramaticKill, WeaponID iWeaponID, BodyPart iBodyPart, bool iHadCrown)
    {
        Timing.instance.AddTimer(GHConst.RECORDING_DELAY, () =>
        {
            StopRecording();
            if (recordedAtLeastOnce)
                HUD.instance.ShowReplayButton();
            StartRecording();
        });
    }

    /// <summary>
    /// Runs once, when the server allows replays and the player has reached their level.
    /// </summary>
    public static void ConfigureEveryplay()
    {
        if (isConfigured || !GameModel.instance.serverVars.enableEveryPlay
            || GameModel.instance.playerModel.playerInfo.level < GHConst.LEVEL_TO_BE_SHOWN_EVERYPLAY)
            return;
        isConfigured = true;
        everyplaySpawned = true;
        canRecordEveryplayVideo = Everyplay.IsRecordingSupported();
        canViewEveryplayUI = Everyplay.IsSupported();
    }

    public static void StartRecording()
    {
        if (canRecordEveryplayVideo)
            Everyplay.StartRecording();
    }

    public static void StopRecording()
    {
        if (!Everyplay.IsRecording())
            return;
        Everyplay.StopRecording();
        recordedAtLeastOnce = true;
    }

    public static void ShowLastRecording()
    {
        if (recordedAtLeastOnce)
            Everyplay.PlayLastRecording();
    }

    public static void OpenEveryplay()
    {
        if (canViewEveryplayUI)
            Everyplay.Show();
    }

    public static void SetMetadata(string key, object value)
    {
    }
}
