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

    private void Start()
    {
    }

    public static void ConfigureEveryplay()
    {
    }

    public static void StartRecording()
    {
    }

    public static void StopRecording()
    {
    }

    public static void ShowLastRecording()
    {
    }

    public static void OpenEveryplay()
    {
    }

    public static void SetMetadata(string key, object value)
    {
    }
}
