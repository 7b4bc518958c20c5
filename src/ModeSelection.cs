/*
 * Runs the mode-selection screen. Career loads the next build index after the exit animation. Free
 * stores levelno 31 and fills a loading bar before loading two build indexes ahead. The luck
 * button shows only for the Both or Multi ad types and only until a stored counter reaches 3.
 * OnEnable hands the money objects to AdsManager, and Update keeps the money text current and
 * handles Escape.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ModeSelection : MonoBehaviour
{
	public GameObject loading;

	public Image loadingbar;

	public SoundManager sound;

	public GameObject luck;

	public GameObject luckPanel;

	public Text popText;

	private bool free;

	private int unLockCount;

	private string luckStr = "luckStrr";

	public Text moneyText;

	public GameObject addCoins;

	public GameObject addMoney;

	private void Start()
	{
		if (!PlayerPrefs.HasKey(luckStr))
		{
			PlayerPrefs.SetInt(luckStr, 0);
		}
		EventManager.ClickSoundEvent();
		// A count of three or more hides the button whatever the ad type.
		if (PlayerPrefs.GetInt(luckStr) >= 3)
		{
			luck.SetActive(false);
		}
		else if (AdsManager.ggType == AdViewBtnState.Both || AdsManager.ggType == AdViewBtnState.Multi)
		{
			luck.SetActive(true);
		}
		else
		{
			luck.SetActive(false);
		}
	}

	private void OnEnable()
	{
		AdsManager._instance.addMoneyGG1[0] = addCoins;
		AdsManager._instance.addMoneyGG2[0] = addMoney;
		AdEvent.ModeOpenEvent();
	}

	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex - 1);
		}
		if (PlayerPrefs.GetInt(luckStr) >= 3)
		{
			luck.SetActive(false);
		}
		// Uses AdsManager.Money as the PlayerPrefs key and defaults to 0.
		moneyText.text = PlayerPrefs.GetInt(AdsManager.Money, 0).ToString();
	}

	public void unluckClick()
	{
		unLockCount = PlayerPrefs.GetInt(luckStr, 0);
		popText.text = string.Format("剩余次数:{0}/3", unLockCount);
		luckPanel.SetActive(true);
		EventManager.ClickSoundEvent();
	}

	public void unLuckYes()
	{
		EventManager.ClickSoundEvent();
		AdsManager._instance.VideoAd(4);
	}

	public void UnLockClickHandler()
	{
		EventManager.ClickSoundEvent();
		// Adds one to the stored count; at 3 the button is hidden here and again by Update on
		// later frames.
		PlayerPrefs.SetInt(luckStr, PlayerPrefs.GetInt(luckStr) + 1);
		unLockCount = PlayerPrefs.GetInt(luckStr, 0);
		popText.text = string.Format("剩余次数:{0}/3", unLockCount);
		if (unLockCount >= 3)
		{
			luck.SetActive(false);
		}
	}

	public void popClose()
	{
		EventManager.ClickSoundEvent();
		if (PlayerPrefs.GetInt(luckStr) >= 3)
		{
			luck.SetActive(false);
		}
		else
		{
			luck.SetActive(true);
		}
		luckPanel.SetActive(false);
	}

	public void unLuckNo()
	{
		luckPanel.SetActive(false);
		EventManager.ClickSoundEvent();
	}

	public void Career()
	{
		// Play reads this flag, which starts false, so if Free is never chosen, Play takes the
		// Career path.
		free = false;
		EventManager.ClickSoundEvent();
	}

	public void Free()
	{
		EventManager.ClickSoundEvent();
		PlayerPrefs.SetInt("levelno", 31);
		free = true;
	}

	public void Back()
	{
		EventManager.ClickSoundEvent();
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex - 1);
	}

	public void Play()
	{
		EventManager.ClickSoundEvent();
		if (free)
		{
			loading.SetActive(true);
			StartCoroutine(loadlevel());
			GetComponent<Animator>().SetBool("out", true);
			// In free mode SceneChange only waits, because it loads a scene only when num is 1;
			// loadlevel does the actual load.
			StartCoroutine(SceneChange(2));
		}
		else
		{
			GetComponent<Animator>().SetBool("out", true);
			StartCoroutine(SceneChange(1));
		}
	}

	private IEnumerator loadlevel()
	{
		// Adds 0.01 every 0.02 seconds and restarts itself each step. From empty, that is about
		// 100 steps before fillAmount, which is clamped, reaches 1.
		yield return new WaitForSeconds(0.02f);
		if (loadingbar.fillAmount != 1f)
		{
			loadingbar.fillAmount += 0.01f;
			StartCoroutine(loadlevel());
			yield break;
		}
		StopAllCoroutines();
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 2);
	}

	private IEnumerator SceneChange(int num)
	{
		yield return new WaitForSeconds(GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length);
		if (num == 1)
		{
			SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + num);
		}
	}

	public void OpenOtherLink(string url)
	{
		EventManager.ClickSoundEvent();
		Application.OpenURL(url);
	}
}
