/*
 * Turns screen openings and game events into ad requests. The static Action fields form a global
 * hub: other components invoke them, and an enabled AdEvent subscribes its handlers in OnEnable.
 * Each handler bumps a counter kept on AdsManager and, depending on AdsManager.ggType, calls
 * AdsManager._instance once a threshold is reached, then resets that counter. Invokers call these
 * actions without a null check, so an enabled AdEvent and a live AdsManager._instance must exist
 * first, or the call throws NullReferenceException.
 */
using UnityEngine;

public class AdEvent : MonoBehaviour
{
    /// <summary>
    /// Static, so every AdEvent instance adds its own handlers; two enabled instances make each
    /// event run its handler twice.
    /// </summary>
    public static System.Action MainMenuOpenEvent;
    public static System.Action ShopOpenEvent;
    public static System.Action SignOpenEvent;
    public static System.Action ModeOpenEvent;
    public static System.Action LevelOpenEvent;
    public static System.Action ExitEvent;
    public static System.Action PauesEvent;
    public static System.Action MissionEvent;
    public static System.Action GameEndEvent;

    private void OnEnable()
    {
        MainMenuOpenEvent += MenuOpen;
        ShopOpenEvent += ShopOpen;
        SignOpenEvent += SignOpen;
        ModeOpenEvent += ModeOpen;
        LevelOpenEvent += LevelOpen;
        ExitEvent += exit;
        PauesEvent += Pause;
        MissionEvent += Mission;
        GameEndEvent += GameEnd;
    }

    /// <summary>
    /// Removing the same handlers keeps a disabled or destroyed object out of the shared invocation
    /// lists.
    /// </summary>
    private void OnDisable()
    {
        MainMenuOpenEvent -= MenuOpen;
        ShopOpenEvent -= ShopOpen;
        SignOpenEvent -= SignOpen;
        ModeOpenEvent -= ModeOpen;
        LevelOpenEvent -= LevelOpen;
        ExitEvent -= exit;
        PauesEvent -= Pause;
        MissionEvent -= Mission;
        GameEndEvent -= GameEnd;
    }

    /// <summary>
    /// ggType 1 or 3 requests a video on each call; ggType 2 waits for the second call (1, then 2,
    /// which resets to 0). AdsManager.addCoinsUnLimitedHandler lowers this counter by one, so from
    /// 0 it drops to -1 and three game ends are needed.
    /// </summary>
    public void GameEnd()
    {
        AdsManager.GameEndOpeningCount++;
        if (AdsManager.ggType == 1)
        {
            AdsManager.GameEndOpeningCount = 0;
            AdsManager._instance.VideoAd(0);
        }
        if (AdsManager.ggType == 2 && AdsManager.GameEndOpeningCount >= 2)
        {
            AdsManager.GameEndOpeningCount = 0;
            AdsManager._instance.VideoAd(0);
        }
        if (AdsManager.ggType == 3)
        {
            AdsManager.GameEndOpeningCount = 0;
            AdsManager._instance.VideoAd(0);
        }
    }
    /// <summary>
    /// Thresholds are 5, 3 and 2 openings for ggType 1, 2 and 3; with ggType 2 the third opening
    /// requests a video. Any other ggType only counts.
    /// </summary>
    public void Mission()
    {
        AdsManager.MissionOpeningCount++;
        if (AdsManager.ggType == 1 && AdsManager.MissionOpeningCount >= 5)
        {
            AdsManager.MissionOpeningCount = 0;
            AdsManager._instance.VideoAd(0);
        }
        if (AdsManager.ggType == 2 && AdsManager.MissionOpeningCount >= 3)
        {
            AdsManager.MissionOpeningCount = 0;
            AdsManager._instance.VideoAd(0);
        }
        if (AdsManager.ggType == 3 && AdsManager.MissionOpeningCount >= 2)
        {
            AdsManager.MissionOpeningCount = 0;
            AdsManager._instance.VideoAd(0);
        }
    }

    /// <summary>
    /// ggType 1 or 2 shows an ad on every third pause, ggType 3 on each one, after a one-second
    /// delay.
    /// </summary>
    public void Pause()
    {
        print("------Pause--------");
        AdsManager.PasuedOpeningCount++;
        if (AdsManager.ggType == 1 || AdsManager.ggType == 2)
        {
            if (AdsManager.PasuedOpeningCount >= 3)
            {
                AdsManager.PasuedOpeningCount = 0;
                // Invoke finds showGG by its name string, so renaming that method silently stops
                // the delayed ad.
                Invoke("showGG", 1f);

            }
        }
        if (AdsManager.ggType == 3)
        {
            AdsManager.PasuedOpeningCount = 0;
            Invoke("showGG", 1f);

        }

    }

    /// <summary>
    /// exitgame is sent to the activity first, whatever ggType is; the interstitial follows a
    /// second later.
    /// </summary>
    public void exit()
    {
        AdsManager._instance.exitgame();
        if (AdsManager.ggType == 1 || AdsManager.ggType == 2||AdsManager.ggType==3)
        {
            Invoke("showGG", 1f);
            print("------exit--------");

        }


    }
    /// <summary>
    /// Goes through InterstitialPlay, so for ggType 1 and 2 it is dropped inside the 60-second
    /// cooldown.
    /// </summary>
    void showGG()
    {
        AdsManager._instance.InterstitialPlay(0);
    }
    /// <summary>
    /// ggType 1 shows an interstitial on every fifth opening, ggType 3 on each; ggType 2 only
    /// counts. ModeOpen and SignOpen follow the same rule with their own counters.
    /// </summary>
    public void LevelOpen()
    {
        AdsManager.LevelPanelOpeningCount++;
        if (AdsManager.ggType == 1 && AdsManager.LevelPanelOpeningCount >= 5)
        {

            AdsManager.LevelPanelOpeningCount = 0;
            AdsManager._instance.InterstitialPlay(0);
        }
        if (AdsManager.ggType == 3)
        {

            AdsManager.LevelPanelOpeningCount = 0;
            AdsManager._instance.InterstitialPlay(0);
        }
    }

    public void ModeOpen()
    {

        AdsManager.ModeOpeningCount++;
        if (AdsManager.ggType == 1 && AdsManager.ModeOpeningCount >= 5)
        {
            AdsManager.ModeOpeningCount = 0;
            AdsManager._instance.InterstitialPlay(0);
        }
        if (AdsManager.ggType == 3)
        {

            AdsManager.ModeOpeningCount = 0;
            AdsManager._instance.InterstitialPlay(0);
        }
    }

    public void SignOpen()
    {
        AdsManager.SignOpeningCount++;
        if (AdsManager.ggType == 1 && AdsManager.SignOpeningCount >= 5)
        {
            AdsManager.SignOpeningCount = 0;
            AdsManager._instance.InterstitialPlay(0);
        }
        if (AdsManager.ggType == 3)
        {

            AdsManager.SignOpeningCount = 0;

            AdsManager._instance.InterstitialPlay(0);
        }
    }

    /// <summary>
    /// Thresholds are 5 for ggType 1, 3 for ggType 2 and 1 for ggType 3.
    /// </summary>
    public void ShopOpen()
    {
        AdsManager.ShopOpeningCount++;
        if (AdsManager.ggType == 1 && AdsManager.ShopOpeningCount >= 5)
        {
            AdsManager.ShopOpeningCount = 0;
            AdsManager._instance.InterstitialPlay(0);
        }
        if (AdsManager.ggType == 2)
        {
            if (AdsManager.ShopOpeningCount >= 3)
            {
                AdsManager.ShopOpeningCount = 0;
                AdsManager._instance.InterstitialPlay(0);
            }
        }
        if (AdsManager.ggType == 3)
        {

            AdsManager.ShopOpeningCount = 0;
            AdsManager._instance.InterstitialPlay(0);
        }
    }

    /// <summary>
    /// MainMenuOpen and MainMenuDisEnable both raise this event, so with ggType 3 one show and hide
    /// of the menu reaches 2 and requests an interstitial.
    /// </summary>
    public void MenuOpen()
    {
        AdsManager.MenuOpeningCount++;

        if (AdsManager.ggType == 1 && AdsManager.MenuOpeningCount >= 5)
        {
            AdsManager.MenuOpeningCount = 0;
            AdsManager._instance.InterstitialPlay(0);
        }
        if (AdsManager.ggType == 3)
        {
            if (AdsManager.MenuOpeningCount >= 2)
            {
                AdsManager.MenuOpeningCount = 0;
                AdsManager._instance.InterstitialPlay(0);
            }

        }
    }
}
