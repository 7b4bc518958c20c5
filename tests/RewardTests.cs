/*
 * Drives AdsManager by sending it messages as the activity would, and checks the printed toast and
 * activity lines, the coin balance in PlayerPrefs and the screen text. Later Begin calls keep
 * PlayerPrefs, so a restart checks what was stored.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The activity's rewards and toasts, exit and the coin balance.
public class RewardTests : Play
{
    /// <summary>
    /// Active only finds the object, but a button waiting out its countdown still exists, so this
    /// reads its interactable flag.
    /// </summary>
    static bool Tappable(string name) { return GameObject.Find(name).GetComponent<Button>().interactable; }

    [Fact]
    public void FreeCoinsAddFiveHundredThenWaitFiveMinutesOnTheDeviceClockThreeTimesADay()
    {
        Begin();
        Run("send AdsManager setGGType 2", "wait 1");
        Assert.Equal("就绪", Shown("addCoinsTime"));
        string asked = Run("tap addMoneyByClick");
        Assert.Contains("(toast) 完整观看视频广告可获得免费钞票奖励", asked);
        Assert.Contains("(activity) showVideo ggtp=1", asked);
        Run("send AdsManager addCoinsHandler", "wait 1");
        Assert.Equal(500, PlayerPrefs.GetInt(AdsManager.Money));
        // After one second the five-minute countdown shows 05:00 or just under, so both are
        // accepted.
        Assert.Matches("^0(5:00|4:5[0-9])$", Shown("addCoinsTime"));
        Assert.False(Tappable("addMoneyByClick"));

        Begin();
        // The countdown runs on the device clock, not on game time, so 400 seconds of waiting
        // still shows just under five minutes.
        Run("send AdsManager setGGType 2", "wait 400");
        Assert.Matches("^04:5[0-9]$", Shown("addCoinsTime"));
        Assert.False(Tappable("addMoneyByClick"));

        // Moving the stored time an hour back ends the wait before the next start.
        PlayerPrefs.SetString("freeCoinsTime", DateTime.Now.AddHours(-1).Ticks.ToString());
        Begin();
        Run("send AdsManager setGGType 3", "wait 1");
        Assert.Equal("就绪", Shown("addCoinsTime"));
        Assert.True(Tappable("addMoneyByClick"));
        Run("send AdsManager addCoinsHandler", "wait 1");
        Assert.Matches("^0(5:00|4:5[0-9])$", Shown("addCoinsTime"));
        // The handler grants even while the countdown runs; the day's third grant, 500 + 500 + 500
        // = 1500, removes the button.
        Run("send AdsManager addCoinsHandler", "wait 1");
        Assert.Equal(1500, PlayerPrefs.GetInt(AdsManager.Money));
        Assert.False(Active("addMoneyByClick"));
    }

    [Fact]
    public void FiveHundredCoinsByVideo()
    {
        Begin();
        // Only the handler adds the 500 coins; the request just asks for video type 2.
        Assert.Contains("(activity) showVideo ggtp=2", Run("send AdsManager addCoinsUnLimited"));
        Assert.Contains("(toast) 成功领取500钞票!", Run("send AdsManager addCoinsUnLimitedHandler"));
        Assert.Equal(500, PlayerPrefs.GetInt(AdsManager.Money));
    }

    [Fact]
    public void ExtraTimeAddsThirtySecondsAndResumes()
    {
        Level(1);
        float before = LevelManager.times;
        // Pausing first makes the handler's resume visible as a timeScale of 1.
        Time.timeScale = 0;
        Assert.Contains("(toast) 已成功获得加时30秒", Run("send AdsManager addTimeHandler"));
        Assert.Equal(1, Time.timeScale);
        Assert.InRange(LevelManager.times, before + 29.9f, before + 30);
        Time.timeScale = 0;
        Run("send AdsManager setTimeOne");
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void UnfinishedVideosShowTheirToastAndTheTimeOneResumes()
    {
        Begin();
        Assert.Contains("(toast) 未成功完整看完视频广告无法获得奖励!", Run("send AdsManager setToast 1"));
        Assert.Contains("(toast) 未成功完整看完视频广告无法解锁!", Run("send AdsManager setToast 5"));
        Assert.Contains("(toast) 未成功完整看完视频广告无法获得奖励", Run("send AdsManager setToast 7"));
        Time.timeScale = 0;
        // Unlike types 1, 5 and 7, type 6 also resumes the game.
        Assert.Contains("(toast) 未成功完整看完视频广告无法获得30秒时间!", Run("send AdsManager setToast 6"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void ExitAsksTheActivityThenAnInterstitialASecondLater()
    {
        Begin();
        // With ggType 3 the interstitial follows the exit request a second later, not at once.
        AdsManager.ggType = 3;
        string exit = Run("key Escape");
        Assert.Contains("(activity) exitGame", exit);
        Assert.DoesNotContain("showad", exit);
        Assert.Contains("(activity) showad ggtp=0", Run("wait 1"));
        Assert.Contains("(activity) exitGame", Run("tap ExitBtn"));
        Run("tap ExitNo");
        Assert.False(Active("ExitDialoge"));
        Assert.Contains("(the application quits)", Run("tap ExitBtn", "tap ExitYes"));
    }

    [Fact]
    public void TheCoinBalanceShowsOnEachScreenAndIsKept()
    {
        Begin();
        // The main menu's label is moneytext and later screens' is moneyText.
        AdsManager._instance.addMoney(250);
        Run("wait 1");
        Assert.Equal("250", Shown("moneytext"));
        Run("tap PlayClicked", "wait 1.2");
        Assert.Equal("250", Shown("moneyText"));
        Run("tap Career", "tap Play", "wait 1");
        Assert.Equal("250", Shown("moneyText"));
        Begin();
        Run("wait 1");
        Assert.Equal("250", Shown("moneytext"));
    }
}
