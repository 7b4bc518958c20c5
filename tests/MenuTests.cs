/*
 * Plays the menu scenes through Play's scripted taps, waits, messages and keys, and checks the ad
 * manager's start-up requests, the splash, settings and panels, and mode and level selection with
 * their video unlocks and scene changes.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The ad manager's start-up and the menu screens.
public class MenuTests : Play
{
    [Fact]
    public void OneAdsManagerAsksTheModeThenRunsTheBannerAndMoreGames()
    {
        Begin();
        GameObject ads = GameObject.Find("AdsManager");
        // The mode is asked for about two seconds in: not within the first 1.9 seconds, but by
        // 2.1.
        Assert.DoesNotContain("getGGType", Run("wait 1.9"));
        Assert.Contains("(activity) getGGType", Run("wait 0.2"));
        // Setting mode 1 brings one banner request within a second and one more over the next 120
        // seconds.
        Assert.Equal(1, Count(Run("send AdsManager setGGType 1", "wait 1"), "(activity) showBanner1"));
        Assert.Equal(1, Count(Run("wait 120"), "(activity) showBanner1"));
        Assert.False(Active("moreGameClick"));
        // The more-games button stays hidden until setMoreType 1, and tapping it then sends
        // MoreGame.
        Assert.Contains("(activity) MoreGame", Run("send AdsManager setMoreType 1", "tap moreGameClick"));

        Run("tap PlayClicked", "wait 1.2", "key Escape");
        Assert.Equal(0, Scene());
        // A trip to scene 1 and back with Escape leaves one active AdsManager, the same object as
        // at start.
        Assert.Same(ads, Engine.All().Single(g => g.name == "AdsManager" && g.activeInHierarchy));
    }

    [Fact]
    public void MenuShowsTheSplashOnceKeepsSettingsAndOpensAndClosesPanels()
    {
        Begin();
        Assert.True(Active("splash"));
        Run("wait 2.5");
        Assert.False(Active("splash"));
        Assert.True(GameObject.Find("SignOpen").GetComponent<Animator>().enabled);
        // One tap each on transmission, sound and music sets manual, sound off and music off, as
        // the second start-up shows.
        Run("tap SettingBtn", "tap TransmissionNext", "tap SoundBtn", "tap MusicBtn", "tap SettingDialogeClose", "wait 1");
        Assert.False(Active("SettingDialoge"));
        AdsManager.ggType = 3;
        // In mode 3 opening the shop and the sign each brings an interstitial; one Escape closes
        // both panels.
        Assert.Equal(2, Count(Run("tap shopOpen", "tap SignOpen"), "(activity) showad ggtp=0"));
        Assert.True(Active("shopPanel") && Active("signPanel"));
        Run("key Escape");
        Assert.False(Active("shopPanel") || Active("signPanel"));
        Assert.Contains("(opens https://store.example/app/pro-version)", Run("tap ProLink"));
        Run("tap PlayClicked", "wait 1.2");
        Assert.Equal(1, Scene());
        Run("key Escape");
        // Returning to scene 0 does not bring the splash back.
        Assert.False(Active("splash"));

        Begin();
        // A sign time of today leaves the SignOpen animator disabled.
        PlayerPrefs.SetString("signTime", DateTime.Today.ToString());
        Run("tap SettingBtn", "wait 1");
        Assert.True(Active("TManual") && Active("soundOff") && Active("musicOff"));
        Assert.False(GameObject.Find("SignOpen").GetComponent<Animator>().enabled);
    }

    [Fact]
    public void ModeSelectionGoesToLevelsOrFreeDriveAndUnlocksLuckAfterThreeVideos()
    {
        Begin();
        Run("send AdsManager setGGType 2", "tap PlayClicked", "wait 1.2");
        Assert.True(Active("unluckClick"));
        // The luck unlock asks for a video with ggtp 4; its button stays until the third
        // UnLockClickHandler message, when the counter reads 3/3.
        Assert.Contains("(activity) showVideo ggtp=4", Run("tap unluckClick", "tap unLuckYes"));
        Run("send ModeSelection UnLockClickHandler", "send ModeSelection UnLockClickHandler");
        Assert.True(Active("unluckClick"));
        Run("send ModeSelection UnLockClickHandler");
        Assert.Equal("剩余次数:3/3", Shown("popText"));
        Assert.False(Active("unluckClick"));
        Run("tap Back");
        Assert.Equal(0, Scene());

        // Career opens scene 2; Free stores level 31 and loads scene 3 through the loading bar,
        // which is between 0.2 and 0.4 full after one second.
        Run("tap PlayClicked", "wait 1.2", "tap Career", "tap Play", "wait 1");
        Assert.Equal(2, Scene());
        // A back press lasting several frames goes back one screen.
        Engine.Press(KeyCode.Escape, 4);
        Assert.Equal(1, Scene());
        Run("tap Free", "tap Play", "wait 1");
        Assert.Equal(31, PlayerPrefs.GetInt("levelno"));
        Assert.InRange(GameObject.Find("loadingbar").GetComponent<Image>().fillAmount, 0.2f, 0.4f);
        Run("wait 3");
        Assert.Equal(3, Scene());
    }

    [Fact]
    public void LevelsBeyondTheUnlockedOneAreLockedUntilThreeVideosAreWatched()
    {
        Begin();
        Run("send AdsManager setGGType 3", "tap PlayClicked", "wait 1.2", "tap Career", "tap Play", "wait 1");
        // Only level 1 starts open; three unlock messages open level 2 and leave level 3 locked.
        Assert.False(Active("LockClicked1"));
        Assert.True(Active("LockClicked2") && Active("LockClicked10"));
        Assert.Contains("(activity) showVideo ggtp=5", Run("tap openUnlockPop", "tap UnlockClickByGG"));
        Run("send LevelSelectionScript UnLockClickHandler", "send LevelSelectionScript UnLockClickHandler");
        Assert.True(Active("LockClicked2"));
        Run("send LevelSelectionScript UnLockClickHandler");
        Assert.False(Active("LockClicked2"));
        Assert.True(Active("LockClicked3"));

        AdsManager.ggType = 1;
        // In mode 1 the unlock pop-up asks for no video.
        Assert.DoesNotContain("showVideo", Run("tap openUnlockPop", "tap UnlockClickByGG"));
        Run("tap BackClicked");
        Assert.Equal(1, Scene());
        // Tapping level 2 stores levelno 2 and loads scene 3.
        Run("tap Career", "tap Play", "wait 1", "tap LevelSelect2");
        Assert.Equal(3, Scene());
        Assert.Equal(2, PlayerPrefs.GetInt("levelno"));
    }
}
