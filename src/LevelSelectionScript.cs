/*
 * Drives the level-select screen. Saved preferences hold the progress: "unlocklevelno" sets how
 * many levels are open, and a per-level counter tracks the unlock actions taken toward the next
 * level. SetLock shows a lock overlay over each level that is not yet open. After three unlock
 * actions on the current level, the next level opens. Choosing a level saves "levelno" and loads
 * the next scene in build order, where that number is read back. Press handlers shrink buttons to
 * 0.8 scale, and ButtonReleased restores them.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class LevelSelectionScript : MonoBehaviour
{


    public GameObject levelsLock;
    public SoundManager sound;
    public GameObject lockDialog;
    public GameObject loading;
    public Image loadingbar;

    public GameObject levelsPanel1;
    public GameObject levelsPanel2;
    

    public Text moneyText;
    public GameObject UnLockPop;
    public Text unLockNum;

    int unLockCount;

    public GameObject addCoins;
    public GameObject addMoney;

    /// <summary>
    /// The counter key is this prefix plus the current unlock level number; for example level 3
    /// uses "unLockOfGG3", so each level keeps its own count.
    /// </summary>
    string unLockOfGG = "unLockOfGG";

    void Awake()
    {
    }

    // Use this for initialization
    void Start()
    {
        SetLock();

    }

    public void openUnlockPop()
    {
        UnLockPop.SetActive(true);

        EventManager.ClickSoundEvent();
        // Shows how many of the three unlock actions have been used for the current level.
        unLockCount = PlayerPrefs.GetInt(unLockOfGG + PlayerPrefs.GetInt("unlocklevelno"), 0);
        unLockNum.text = string.Format("剩余次数:{0}/3", unLockCount);
        
    }

    void OnEnable()
    {
        AdEvent.LevelOpenEvent();
        // Hands this scene's two coin buttons to the ad manager, using slot 0 of each of its
        // arrays.
        AdsManager._instance.addMoneyGG1[0] = addCoins;
        AdsManager._instance.addMoneyGG2[0] = addMoney;
    }

    public void openUnlockPopClose()
    {

        UnLockPop.SetActive(false);
        EventManager.ClickSoundEvent();
    }

    public void UnlockClickByGG()
    {
        // A video ad is requested only when the ad button state is Both or Multi; otherwise the
        // tap does nothing.
        if (AdsManager.ggType == AdViewBtnState.Both || AdsManager.ggType == AdViewBtnState.Multi)
        {
            EventManager.ClickSoundEvent();
            AdsManager._instance.VideoAd(AdType.KSVideoAdLevelUnlock);
        }
    }

    public void UnLockClickHandler()
    {
        EventManager.ClickSoundEvent();
        // The counter read has no default here, so a missing key counts as zero before the
        // increment.
        PlayerPrefs.SetInt(unLockOfGG + PlayerPrefs.GetInt("unlocklevelno"),
            PlayerPrefs.GetInt(unLockOfGG + PlayerPrefs.GetInt("unlocklevelno")) + 1);

        unLockCount = PlayerPrefs.GetInt(unLockOfGG + PlayerPrefs.GetInt("unlocklevelno"), 0);

        unLockNum.text = string.Format("剩余次数:{0}/3", unLockCount);

        // For example, with unlocklevelno 3 the third action moves it to 4; the count for level 4
        // then starts fresh under its own key.
        if (unLockCount >= 3)
        {
            PlayerPrefs.SetInt("unlocklevelno", PlayerPrefs.GetInt("unlocklevelno") + 1);
            
        }
        SetLock();
        UnLockPop.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // GetKey stays true while the key is held, so this runs on every frame that Escape is
        // down.
        if (Input.GetKey(KeyCode.Escape))
        {

            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex - 1);
        }
        // Money is re-read from preferences every frame, so changes made elsewhere show up at
        // once.
        moneyText.text = PlayerPrefs.GetInt(AdsManager.Money, 0).ToString();
    }

    /// <summary>
    /// Defaults progress to one open level, hides every lock overlay, then shows the overlays from
    /// index unlocklevelno through 9. For example, with unlocklevelno 3 the overlays 3 to 9 appear
    /// and levels 1 to 3 stay open. This needs at least ten lock children.
    /// </summary>
    void SetLock()
    {
        if (!PlayerPrefs.HasKey("unlocklevelno"))
        {
            PlayerPrefs.SetInt("unlocklevelno", 1);

        }
        for (int i = 0; i < levelsLock.transform.childCount; i++)
        {
            levelsLock.transform.GetChild(i).gameObject.SetActive(false);
        }

        for (int i = PlayerPrefs.GetInt("unlocklevelno"); i < 10; i++)
        {
            levelsLock.transform.GetChild(i).gameObject.SetActive(true);
        }
    }

    public void LevelSelect(int levelnum)
    {
        EventManager.ClickSoundEvent();
        // LevelManager reads this value in the next scene to pick the level's setup.
        PlayerPrefs.SetInt("levelno", levelnum);
        loading.SetActive(true);
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }

    public void LockClicked()
    {
        EventManager.ClickSoundEvent();
    }

    public void LockDialogeOkBtn(GameObject obj)
    {
        EventManager.ClickSoundEvent();
        obj.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        lockDialog.SetActive(false);
    }

    /// <summary>
    /// This is an overload taking a button, used as a press handler; Unity's own start-up call goes
    /// to the parameterless Start.
    /// </summary>
    public void Start(GameObject obj)
    {
        EventManager.ClickSoundEvent();
        obj.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
    }

    IEnumerator loadlevel()
    {
        yield return new WaitForSeconds(0.02f);
        // Each step waits 0.02 s and adds 0.01 to the fill. Image clamps fillAmount to 1, so after
        // about 100 steps it equals 1 exactly and the next scene loads.
        if (loadingbar.fillAmount != 1)
        {
            loadingbar.fillAmount += 0.01f;
            StartCoroutine(loadlevel());
        }
        else
        {
            StopAllCoroutines();
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
        }
    }

    public void BackClicked(GameObject obj)
    {
        EventManager.ClickSoundEvent();
        obj.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex - 1);
    }

    public void ButtonReleased(GameObject obj)
    {
        obj.transform.localScale = new Vector3(1f, 1f, 1f);
    }
}
