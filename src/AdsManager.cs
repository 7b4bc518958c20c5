/*
 * Holds the shared ad state and coin balance and bridges to the Android activity through
 * AndroidJavaClass calls. Awake sets the singleton and loads the free-coin ready time; Start asks
 * the activity for the ad type two seconds later, and setGGType stores it and starts the repeating
 * banner. Update redraws the free-coin buttons every frame and the coin labels every 30 frames.
 * Interstitial requests and video requests with id 0 share the static isGGShow gate, which closes
 * for 60 seconds after each request when ggType is 1 or 2.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AdsManager : MonoBehaviour
{

    public static bool isSound = true;
    /// <summary>
    /// PlayerPrefs key holding the coin balance.
    /// </summary>
    public static String Money = "coin1";
    /// <summary>
    /// Key includes today's date portion of DateTime.Now, so the 3-per-day free-coin count restarts
    /// on a new day; it is worked out at each use.
    /// </summary>
    public static String addMoneyByGG { get { return "addMoneyByGG" + DateTime.Now.ToString().Split(' ')[0]; } }
    /// <summary>
    /// Stays 0 until setGGType runs; with 0 the AdEvent handlers only count, and InterstitialPlay
    /// skips the cooldown gate.
    /// </summary>
    public static int ggType = 0;
    public static int moreType = 0;
    /// <summary>
    /// Per-event counters read, reset and compared by AdEvent.
    /// </summary>
    public static int MenuOpeningCount = 0;
    public static int SignOpeningCount = 0;
    public static int ShopOpeningCount = 0;
    public static int ModeOpeningCount = 0;
    public static int LevelPanelOpeningCount = 0;
    public static int MissionOpeningCount = 0;
    public static int PasuedOpeningCount = 0;
    public static int GameEndOpeningCount = 0;
    public static int DrawLuckyOpeningCount = 0;
    /// <summary>
    /// Set only by the first AdsManager to run Awake, which also marks its object to survive scene
    /// loads.
    /// </summary>
    public static AdsManager _instance;
    /// <summary>
    /// Cleared by a request and set back by isggShow60 after 60 seconds.
    /// </summary>
    public static bool isGGShow = true;
    private static Dictionary<string, int> al;

    /// <summary>
    /// Each entry needs child 0 with a Text and child 1 with a Button and an Animator.
    /// </summary>
    public GameObject[] addMoneyGG1;
    /// <summary>
    /// Each entry carries its own Button and Animator.
    /// </summary>
    public GameObject[] addMoneyGG2;
    public Text[] moneyTexts;
    /// <summary>
    /// Moment the free-coin reward becomes claimable again; buttons enable once DateTime.Now
    /// reaches it.
    /// </summary>
    private DateTime FreeCoinsTime;
    private string freeCoinsTimeString = "freeCoinsTime";
    private long _ticks;
    /// <summary>
    /// Private and not serialized, so the Inspector cannot change them; only _timerMaxSeconds is
    /// non-zero.
    /// </summary>
    private int _timerMaxHours;
    private int _timerMaxMinutes;
    private int _timerMaxSeconds = 300;
    private int _timerRemainingHours;
    private int _timerRemainingMinutes;
    private int _timerRemainingSeconds;

    private void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(gameObject);
        }
        // The key carries the date, so this seeds only the launch day; a later day reads 0 through
        // GetInt's default.
        if (!PlayerPrefs.HasKey(addMoneyByGG))
        {
            PlayerPrefs.SetInt(addMoneyByGG, 0);
        }
        if (!PlayerPrefs.HasKey(freeCoinsTimeString))
        {

            // Seeding with the current time makes the reward ready on the first launch.
            PlayerPrefs.SetString(freeCoinsTimeString, DateTime.Now.Ticks.ToString());

        }
        // PlayerPrefs has no long type, so the ticks go through a string; this runs for every
        // instance, not only the first.
        FreeCoinsTime = new DateTime(Convert.ToInt64(PlayerPrefs.GetString(freeCoinsTimeString)));

    }



    void Start()
    {
        if (!PlayerPrefs.HasKey(Money))
        {
            PlayerPrefs.SetInt(Money, 0);
        }
        // Save flushes the seeded keys to disk at once.
        PlayerPrefs.Save();
        // getgg is found by name and called after a two-second delay.
        Invoke("getgg", 2f);

    }
    /// <summary>
    /// RemoveAllListeners drops runtime-added listeners, so the per-frame calls from Update leave
    /// exactly one addMoneyByClick listener.
    /// </summary>
    void addListenerMoney(Button b)
    {
        b.onClick.RemoveAllListeners();
        b.onClick.AddListener(addMoneyByClick);

    }
    void Update()
    {
        updateAddMoneyButton(addMoneyGG1);


        updateAddCoinsButton(addMoneyGG2);

        // At 60 fps the coin labels refresh about twice a second.
        if (Time.frameCount % 30 == 0)
        {
            for (int i = 0; i < moneyTexts.Length; i++)
            {
                // Unity's bool conversion skips unassigned or destroyed labels.
                if (moneyTexts[i])
                {
                    moneyTexts[i].text = PlayerPrefs.GetInt(Money, 0).ToString();
                }
            }
        }
    }

    /// <summary>
    /// An entry is shown only when ggType equals AdViewBtnState.Both or Multi and fewer than 3
    /// claims were made today; otherwise it is hidden.
    /// </summary>
    void updateAddCoinsButton(GameObject[] addMoneyGG2)
    {
        for (int i = 0; i < addMoneyGG2.Length; i++)
        {
            if (addMoneyGG2[i])
            {
                addListenerMoney(addMoneyGG2[i].GetComponent<Button>());
                if (ggType == AdViewBtnState.Both || ggType == AdViewBtnState.Multi)
                {
                    if (PlayerPrefs.GetInt(addMoneyByGG) < 3)
                    {
                        // FreeCoinsTime is the stored ready time, loaded at start.
                        _timerRemainingSeconds = (FreeCoinsTime - DateTime.Now).Seconds;

                        // A zero or negative span means the ready time has passed; ready at
                        // 12:05:00 with now 12:03:30 leaves 90 seconds, so the button stays
                        // disabled.
                        if ((FreeCoinsTime - DateTime.Now).TotalSeconds <= 0)
                        {
                            addMoneyGG2[i].GetComponent<Button>().interactable = true;
                            addMoneyGG2[i].GetComponent<Animator>().enabled = true;

                        }
                        else
                        {

                            addMoneyGG2[i].GetComponent<Button>().interactable = false;
                            addMoneyGG2[i].GetComponent<Animator>().enabled = false;
                        }
                        addMoneyGG2[i].SetActive(true);
                    }
                    else
                    {
                        addMoneyGG2[i].SetActive(false);
                    }

                }
                else
                {
                    addMoneyGG2[i].SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Same visibility rule as updateAddCoinsButton, plus a countdown label on child 0.
    /// </summary>
    void updateAddMoneyButton(GameObject[] addMoneyGG1)
    {
        for (int i = 0; i < addMoneyGG1.Length; i++)
        {
            if (addMoneyGG1[i])
            {
                addListenerMoney(addMoneyGG1[i].transform.GetChild(1).GetComponent<Button>());
                if (ggType == AdViewBtnState.Both || ggType == AdViewBtnState.Multi)
                {
                    if (PlayerPrefs.GetInt(addMoneyByGG) < 3)
                    {
                        _timerRemainingHours = (FreeCoinsTime - DateTime.Now).Hours;
                        _timerRemainingMinutes = (FreeCoinsTime - DateTime.Now).Minutes;

                        _timerRemainingSeconds = (FreeCoinsTime - DateTime.Now).Seconds;

                        addMoneyGG1[i].SetActive(true);
                        if ((FreeCoinsTime - DateTime.Now).TotalSeconds <= 0)
                        {
                            addMoneyGG1[i].transform.GetChild(1).GetComponent<Button>().interactable = true;
                            addMoneyGG1[i].transform.GetChild(1).GetComponent<Animator>().enabled = true;
                            addMoneyGG1[i].transform.GetChild(0).GetComponent<Text>().text = "就绪";
                        }
                        else
                        {
                            addMoneyGG1[i].transform.GetChild(1).GetComponent<Animator>().enabled = false;
                            addMoneyGG1[i].transform.GetChild(1).GetComponent<Button>().interactable = false;
                            // Built from the Minutes and Seconds components; 4 minutes 7 seconds
                            // left shows "04:07", and hours are not shown.
                            addMoneyGG1[i].transform.GetChild(0).GetComponent<Text>().text = string.Format("{0:00}:{1:00}", _timerRemainingMinutes, _timerRemainingSeconds);
                        }

                    }
                    else
                    {
                        addMoneyGG1[i].SetActive(false);
                    }
                }
                else
                {

                    addMoneyGG1[i].SetActive(false);
                }
            }

        }
    }


    /// <summary>
    /// Video id 1 skips the cooldown gate, which only id 0 checks, and shows its toast first; no
    /// coins are added here.
    /// </summary>
    public void addMoneyByClick()
    {//播放视频
        VideoAd(1);

        print("-----addmoney-----");

    }

    /// <summary>
    /// Maps a string id to a failure toast; ids follow the ones VideoAd sends, and unknown ids only
    /// print.
    /// </summary>
    public void setToast(string id)
    {
        print("------------setToast----------------" + id);
        switch (id)
        {
            case "1":
                Toast("未成功完整看完视频广告无法获得奖励!"); break;

            case "2":
                Toast("未成功完整看完视频广告无法获得奖励!"); break;

            case "3":
                Toast("未成功完整看完视频广告无法获得奖励!"); break;

            case "4":
                Toast("未成功完整看完视频广告无法解锁!"); break;

            case "5":
                Toast("未成功完整看完视频广告无法解锁!"); break;

            case "6":
                // Time.timeScale is set back to 1 for id "6" even though the extra time is not
                // granted.
                Toast("未成功完整看完视频广告无法获得30秒时间!"); Time.timeScale = 1; break;
            case "7":
                Toast("未成功完整看完视频广告无法获得奖励"); break;


        }


    }

    /// <summary>
    /// GetInt returns 0 for a missing key, so the first add starts from zero.
    /// </summary>
    public void addMoney(int money)
    {//钞票

        PlayerPrefs.SetInt(Money, PlayerPrefs.GetInt(Money) + money);
        PlayerPrefs.Save();

    }

    /// <summary>
    /// Setting Time.timeScale to 1 restores normal game speed after the bonus.
    /// </summary>
    public void addTimeHandler()
    {//加时
        LevelManager.times = LevelManager.times + 30;
        Toast("已成功获得加时30秒");
        Time.timeScale = 1;
    }

    public void setTimeOne()
    {
        Time.timeScale = 1;

    }

    /// <summary>
    /// Video id 2, which is not subject to the cooldown gate.
    /// </summary>
    public void addCoinsUnLimited()
    {//高额500钞票
        VideoAd(2);


    }
    /// <summary>
    /// Grants 500 coins with no daily cap or timer; lowering GameEndOpeningCount makes the next
    /// ggType-2 game-end video wait one more game end.
    /// </summary>
    public void addCoinsUnLimitedHandler()
    {
        PlayerPrefs.SetInt(Money, PlayerPrefs.GetInt(Money) + 500);
        Toast("成功领取500钞票!");
        GameEndOpeningCount -= 1;

    }



    /// <summary>
    /// Next ready time is the claim time plus 300 seconds, stored so the wait holds across starts.
    /// </summary>
    public void addCoinsHandler()
    {
        print("------------addCoins---------500金币----");
        PlayerPrefs.SetInt(Money, PlayerPrefs.GetInt(Money) + 500);
        // At 3 claims today both button sets hide until the date part of the key changes.
        PlayerPrefs.SetInt(addMoneyByGG, PlayerPrefs.GetInt(addMoneyByGG) + 1);
        Toast("成功领取500钞票!");
        FreeCoinsTime = DateTime.Now.AddHours(_timerMaxHours).AddMinutes(_timerMaxMinutes).AddSeconds(_timerMaxSeconds);
        print(DateTime.Now.Ticks.ToString());

        // Stored as ticks so Awake can rebuild the same ready time after a restart.
        PlayerPrefs.SetString(freeCoinsTimeString, FreeCoinsTime.Ticks.ToString());




    }

    /// <summary>
    /// Only triggers the activity call; ggType changes in this class only through setGGType.
    /// </summary>
    public void getgg()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("getGGType");
    }
    /// <summary>
    /// int.Parse throws FormatException on a non-numeric id, leaving ggType unchanged.
    /// InvokeRepeating is not cancelled first, so each call with "1", "2" or "3" adds its own
    /// 120-second Banner schedule.
    /// </summary>
    public void setGGType(string id)
    {
        ggType = int.Parse(id);
        print("----setGGType--------" + id);

        if (id.Equals("1") || id.Equals("2") || id.Equals("3"))
        {
            print("banner");
            InvokeRepeating("Banner", 1, 120);
        }
    }

    /// <summary>
    /// Same parsing rule as setGGType.
    /// </summary>
    public void setMoreType(string id)
    {
        print("-------moreType-------" + id);
        moreType = int.Parse(id);

    }
    /// <summary>
    /// Android widgets must be created on the UI thread, so the toast is built and shown inside
    /// runOnUiThread.
    /// </summary>
    public static void Toast(string text)
    {

        AndroidJavaClass jcl = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jol = jcl.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaClass toast = new AndroidJavaClass("android.widget.Toast");
        AndroidJavaObject context = jol.Call<AndroidJavaObject>("getApplicationContext");
        jol.Call("runOnUiThread", new AndroidJavaRunnable(() => {
            toast.CallStatic<AndroidJavaObject>("makeText", context, text, toast.GetStatic<int>("LENGTH_SHORT")).Call("show");
        }));
    }

    public Material car;
    public Material wjj;
    /// <summary>
    /// Writes skinID on the activity before showadOfSkin; no cooldown gate applies.
    /// </summary>
    public void InterstitialPlaySkin(int id)
    {
        print("skin===" + id);
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");

        jo.SetStatic<int>("skinID", id);

        jo.Call("showadOfSkin");


    }


    /// <summary>
    /// Runs on this MonoBehaviour; if its object is deactivated or destroyed first, the coroutine
    /// stops and isGGShow stays false.
    /// </summary>
    IEnumerator isggShow60()
    {
        yield return new WaitForSeconds(60);
        isGGShow = true;
    }
    /// <summary>
    /// For ggType 1 or 2 a request at t=0 shows, one at t=30 is dropped, not queued, and one at
    /// t=61 shows; VideoAd(0) closes the same gate. Other ggType values skip the gate.
    /// </summary>
    public void InterstitialPlay(int ggTP = 0)
    {
        if (ggType == 1 || ggType == 2)
        {
            if (isGGShow)
            {

                isGGShow = false;
                StartCoroutine(isggShow60());

            }
            else
            {
                return;

            }
        }
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");

        // ggtp is written before showad so the activity reads the current value.
        jo.SetStatic<int>("ggtp", ggTP);

        jo.Call("showad");

    }


    /// <summary>
    /// Explains each reward before its video; id 0 and unknown ids show no toast.
    /// </summary>
    void clickGGByToast(int id)
    {
        switch (id)
        {
            case 1:
                Toast("完整观看视频广告可获得免费钞票奖励"); break;
            case 2:
                Toast("完整观看视频广告可获得免费钞票奖励"); break;
            case 3:
                Toast("完整观看视频广告可获得双倍签到奖励"); break;
            case 4:
                Toast("完整观看视频广告三次即可解锁"); break;
            case 5:
                Toast("完整观看视频广告三次即可解锁"); break;
            case 6:
                Toast("完整观看视频广告即可获得加时30秒"); break;
            case 7:
                Toast("完整观看视频广告即可获得奖励"); break;
            default: break;
        }
    }
    /// <summary>
    /// Only id 0 passes through the cooldown gate; reward ids 1 to 7 always reach the activity. It
    /// uses the same ggtp field as InterstitialPlay.
    /// </summary>
    public void VideoAd(int id = 0)
    {//显示视频

        if (id == 0)
        {
            if (ggType == 1 || ggType == 2)
            {
                if (isGGShow)
                {

                    isGGShow = false;
                    StartCoroutine(isggShow60());

                }
                else
                {
                    return;
                }
            }
        }
        clickGGByToast(id);
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");

        jo.SetStatic<int>("ggtp", id);

        jo.Call("showVideo");



    }

    /// <summary>
    /// Called by AdEvent.exit before its delayed interstitial.
    /// </summary>
    public void exitgame()
    {
        print("exitgame");
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("exitGame");
    }


    /// <summary>
    /// Called by name from setGGType every 120 seconds.
    /// </summary>
    public void Banner()
    {
        print("Banner" + 120);
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("showBanner1");
    }

    public void MoreGame()
    {
        print("MoreGame2222222");
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("MoreGame");

    }
}
