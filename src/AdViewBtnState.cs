/// <summary>
/// Ad modes (AdsManager.ggType) that show reward-video buttons.
/// </summary>
public static class AdViewBtnState
{
    public const int Both = 2;
    public const int Multi = 3;
}
