/// <summary>
/// Reward-video ids passed to AdsManager.VideoAd.
/// </summary>
public static class AdType
{
    public const int KSVideoAdLevelUnlock = 5;
}
