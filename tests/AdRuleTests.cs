/*
 * Drives the ad manager through AdEvent calls under each ad mode and counts the ad requests in the
 * output; Output gives only the text written since it was last read, so each count covers one
 * step.
 */
using UnityEngine;
using Xunit;

// Ads on screen opens.
public class AdRuleTests : Play
{
    /// <summary>
    /// The output lines for an interstitial and for a video ad requested with ggtp 0, which Count
    /// tallies.
    /// </summary>
    const string Interstitial = "(activity) showad ggtp=0", Video = "(activity) showVideo ggtp=0";

    [Fact]
    public void Mode3ShowsAtEachThresholdWithoutCooldownAndPausesDelayTheAd()
    {
        Begin();
        AdsManager.ggType = 3;
        // With the counter reset, four of the next five screen openings bring an interstitial.
        AdsManager.MenuOpeningCount = 0;
        AdEvent.ShopOpenEvent();
        AdEvent.SignOpenEvent();
        AdEvent.ModeOpenEvent();
        AdEvent.LevelOpenEvent();
        AdEvent.MainMenuOpenEvent();
        Assert.Equal(4, Count(Output(), Interstitial));
        AdEvent.MainMenuOpenEvent();
        AdEvent.MissionEvent();
        AdEvent.MissionEvent();
        AdEvent.GameEndEvent();
        string shown = Output();
        Assert.Equal(1, Count(shown, Interstitial));
        Assert.Equal(2, Count(shown, Video));

        // The pause holds its interstitial back: none appears at once, and after one second of
        // engine time it has been shown.
        AdEvent.PauesEvent();
        Assert.Equal(0, Count(Output(), Interstitial));
        Engine.Run(1);
        Assert.Equal(1, Count(Output(), Interstitial));

        AdsManager._instance.InterstitialPlaySkin(7);
        Assert.Contains("(activity) showadOfSkin skinID=7", Output());
    }

    [Fact]
    public void Modes1And2CountToTheirThresholdsAndDropGatedAdsFor60Seconds()
    {
        Begin();
        AdsManager.ggType = 2;
        for (int i = 0; i < 5; i++)
        {
            AdEvent.MainMenuOpenEvent();
            AdEvent.SignOpenEvent();
            AdEvent.ModeOpenEvent();
            AdEvent.LevelOpenEvent();
        }
        AdEvent.ShopOpenEvent();
        AdEvent.ShopOpenEvent();
        // Twenty other screen openings and two shop openings in mode 2 bring no ad; the third shop
        // opening brings the first.
        Assert.Equal(0, Count(Output(), Interstitial));
        AdEvent.ShopOpenEvent();
        Assert.Equal(1, Count(Output(), Interstitial));
        for (int i = 0; i < 3; i++)
            AdEvent.ShopOpenEvent();
        AdEvent.GameEndEvent();
        AdEvent.GameEndEvent();
        string dropped = Output();
        // Inside the 60 seconds after that ad, three more shop openings and two game ends request
        // neither kind.
        Assert.Equal(0, Count(dropped, Interstitial));
        Assert.Equal(0, Count(dropped, Video));

        Engine.Run(60);
        AdsManager.ggType = 1;
        for (int i = 0; i < 4; i++)
            AdEvent.MissionEvent();
        // With the gate lapsed and mode 1 set, four mission events pass without a video and the
        // fifth requests one.
        Assert.Equal(0, Count(Output(), Video));
        AdEvent.MissionEvent();
        Assert.Equal(1, Count(Output(), Video));
    }
}
