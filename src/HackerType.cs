/// <summary>
/// Holds three string constant codes for hacker types; the class has no instance members.
/// </summary>
public sealed class HackerType
{
    public const string SaveFileHacker = "save_file";
    public const string ByEvtaZo = "by_evtazo";
    public const string IAPHacker = "iap_hacker";
}
