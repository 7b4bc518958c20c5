/*
 * Drives the main menu. Start fills in any missing PlayerPrefs settings, shows them on the
 * settings toggles and shows the splash once per run. Update hands the menu's money and add-coin
 * objects to AdsManager, refreshes the sign button's animation, shows the more-games button
 * according to the ad type, and handles Escape. Panels open by setting their Animator flags to in
 * and close by setting them to out, then deactivate after a delay read from this object's
 * Animator.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenuScipt : MonoBehaviour
{
	public GameObject signPanel;

	public GameObject shopPanel;

	public GameObject settingPanel;

	public Text moneytext;

	public GameObject[] addCoins;

	public GameObject[] addMoneys;

	public GameObject moreGame;

	public GameObject signBtn;

	public SoundManager sound;

	public GameObject splash;

	/// <summary>
	/// Static, so it keeps its value across scene loads within one run; once the splash coroutine
	/// sets it, returning to the menu skips the splash.
	/// </summary>
	public static bool isSplashShown;

	public GameObject SettingDialoge;

	public GameObject TAuto;

	public GameObject TManual;

	public GameObject soundOn;

	public GameObject soundOff;

	public GameObject musicOn;

	public GameObject musicOff;

	public GameObject ExitDialoge;

	private bool isAdShowing;

	private int exitCount;

	public static bool isSign;

	private void Start()
	{
		if (!PlayerPrefs.HasKey("traction"))
		{
			PlayerPrefs.SetInt("traction", 1);
		}
		if (!PlayerPrefs.HasKey("sound"))
		{
			PlayerPrefs.SetInt("sound", 0);
		}
		if (!PlayerPrefs.HasKey("music"))
		{
			PlayerPrefs.SetInt("music", 0);
		}
		if (!PlayerPrefs.HasKey("signTime"))
		{
			// DateTime.MinValue makes getIsSign see a gap of many days, so the sign button
			// animates on first launch.
			PlayerPrefs.SetString("signTime", DateTime.MinValue.ToString());
		}
		DefaultSet();
		if (!isSplashShown)
		{
			StartCoroutine(splashdisable());
		}
	}

	/// <summary>
	/// Compares today's midnight with the stored sign time in whole days. A stored 18:00 on the
	/// previous day gives 6 hours, Days 0, so the Animator stays off. A stored midnight on the
	/// previous day gives Days 1 and turns it on.
	/// </summary>
	public void getIsSign()
	{
		DateTime today = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
		DateTime signTime = DateTime.Parse(PlayerPrefs.GetString("signTime"));
		if (today.Subtract(signTime).Days >= 1)
		{
			signBtn.GetComponent<Animator>().enabled = true;
		}
		else
		{
			signBtn.GetComponent<Animator>().enabled = false;
		}
	}

	public void moreGameClick()
	{
		AdsManager._instance.MoreGame();
	}

	private void Update()
	{
		// Every 20th frame, registers this scene's UI objects in AdsManager's shared arrays again
		// and rechecks the sign state. This needs at least two addCoins and three addMoneys
		// entries.
		if (Time.frameCount % 20 == 0)
		{
			AdsManager._instance.moneyTexts[0] = moneytext;
			AdsManager._instance.addMoneyGG1[0] = addCoins[0];
			AdsManager._instance.addMoneyGG1[1] = addCoins[1];
			AdsManager._instance.addMoneyGG2[0] = addMoneys[0];
			AdsManager._instance.addMoneyGG2[1] = addMoneys[1];
			AdsManager._instance.addMoneyGG2[2] = addMoneys[2];
			getIsSign();
		}
		if (AdsManager.moreType == 1)
		{
			moreGame.SetActive(true);
		}
		else
		{
			moreGame.SetActive(false);
		}
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// Escape first closes all three panels if any is open; the exit event is raised only
			// when none is open.
			if (signPanel.activeSelf || shopPanel.activeSelf || settingPanel.activeSelf)
			{
				signPanel.SetActive(false);
				shopPanel.SetActive(false);
				settingPanel.SetActive(false);
			}
			else
			{
				AdEvent.ExitEvent();
			}
		}
	}

	public void ExitBtn()
	{
		print(AdsManager.ggType + "---------------ggtype");
		AdEvent.ExitEvent();
	}

	/// <summary>
	/// Shows the splash for 2.5 seconds of scaled time, then marks it as shown for the rest of the
	/// run.
	/// </summary>
	private IEnumerator splashdisable()
	{
		splash.SetActive(true);
		yield return new WaitForSeconds(2.5f);
		isSplashShown = true;
		splash.SetActive(false);
	}

	/// <summary>
	/// Restores the scale that the click handlers shrink to 0.8.
	/// </summary>
	public void buttonUnPress(GameObject obj)
	{
		obj.transform.localScale = new Vector3(1f, 1f, 1f);
	}

	public void PlayClicked(GameObject obj)
	{
		obj.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
		EventManager.ClickSoundEvent();
		GetComponent<Animator>().SetBool("out", true);
		// Delays the load by the length of this Animator's current layer-0 state, read right after
		// setting out, plus 0.1 seconds.
		Invoke("SceneChange", GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length + 0.1f);
	}

	private void SceneChange()
	{
		// Always loads build index 1, whichever scene is current.
		SceneManager.LoadScene(1);
	}

	public void MoreApps(GameObject obj)
	{
		obj.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
		EventManager.ClickSoundEvent();
	}

	public void feedBack(GameObject obj)
	{
		obj.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
		EventManager.ClickSoundEvent();
	}

	public void ProLink()
	{
		EventManager.ClickSoundEvent();
		Application.OpenURL("https://store.example/app/pro-version");
	}

	public void SettingBtn()
	{
		EventManager.ClickSoundEvent();
		SettingDialoge.SetActive(true);
		SettingDialoge.transform.GetChild(0).GetComponent<Animator>().SetBool("in", true);
		SettingDialoge.transform.GetChild(0).GetComponent<Animator>().SetBool("out", false);
	}

	public void SettingDialogeClose()
	{
		EventManager.ClickSoundEvent();
		SettingDialoge.transform.GetChild(0).GetComponent<Animator>().SetBool("in", false);
		SettingDialoge.transform.GetChild(0).GetComponent<Animator>().SetBool("out", true);
		// The delay is the length of this menu object's Animator state, not that of the dialog's
		// child.
		Invoke("DisableSettingDialoge", GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length);
	}

	private void DisableSettingDialoge()
	{
		SettingDialoge.SetActive(false);
	}

	public void SignOpen()
	{
		EventManager.ClickSoundEvent();
		signPanel.SetActive(true);
		AdEvent.SignOpenEvent();
		// The sign and shop panels keep their Animator on the second child, index 1.
		signPanel.transform.GetChild(1).GetComponent<Animator>().SetBool("in", true);
		signPanel.transform.GetChild(1).GetComponent<Animator>().SetBool("out", false);
	}

	public void SignClose()
	{
		EventManager.ClickSoundEvent();
		signPanel.transform.GetChild(1).GetComponent<Animator>().SetBool("in", false);
		signPanel.transform.GetChild(1).GetComponent<Animator>().SetBool("out", true);
		Invoke("signPanelClose", GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length);
	}

	private void signPanelClose()
	{
		signPanel.SetActive(false);
	}

	public void shopOpen()
	{
		EventManager.ClickSoundEvent();
		shopPanel.SetActive(true);
		AdEvent.ShopOpenEvent();
		shopPanel.transform.GetChild(1).GetComponent<Animator>().SetBool("in", true);
		shopPanel.transform.GetChild(1).GetComponent<Animator>().SetBool("out", false);
	}

	public void shopClose()
	{
		EventManager.ClickSoundEvent();
		shopPanel.transform.GetChild(1).GetComponent<Animator>().SetBool("in", false);
		shopPanel.transform.GetChild(1).GetComponent<Animator>().SetBool("out", true);
		Invoke("shopPanelClose", GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length);
	}

	private void shopPanelClose()
	{
		shopPanel.SetActive(false);
	}

	/// <summary>
	/// A stored traction of 2 shows manual, and any other value shows auto. A stored sound or music
	/// value of 1 shows off, and any other value shows on.
	/// </summary>
	public void DefaultSet()
	{
		if (PlayerPrefs.GetInt("traction") == 2)
		{
			TAuto.SetActive(false);
			TManual.SetActive(true);
		}
		else
		{
			TAuto.SetActive(true);
			TManual.SetActive(false);
		}
		if (PlayerPrefs.GetInt("sound") == 1)
		{
			soundOn.SetActive(false);
			soundOff.SetActive(true);
		}
		else
		{
			soundOn.SetActive(true);
			soundOff.SetActive(false);
		}
		if (PlayerPrefs.GetInt("music") == 1)
		{
			musicOn.SetActive(false);
			musicOff.SetActive(true);
		}
		else
		{
			musicOn.SetActive(true);
			musicOff.SetActive(false);
		}
	}

	public void TransmissionNext()
	{
		EventManager.ClickSoundEvent();
		// Toggles between 1 and 2; any stored value other than 1 becomes 1, which is auto.
		if (PlayerPrefs.GetInt("traction") == 1)
		{
			TAuto.SetActive(false);
			TManual.SetActive(true);
			PlayerPrefs.SetInt("traction", 2);
		}
		else
		{
			TAuto.SetActive(true);
			TManual.SetActive(false);
			PlayerPrefs.SetInt("traction", 1);
		}
		Debug.Log("traction : " + PlayerPrefs.GetInt("traction"));
	}

	public void SoundBtn()
	{
		// Toggles between 0 and 1; any value other than 0 resets to 0 and shows the on icon.
		if (PlayerPrefs.GetInt("sound") == 0)
		{
			soundOn.SetActive(false);
			soundOff.SetActive(true);
			PlayerPrefs.SetInt("sound", 1);
		}
		else
		{
			soundOn.SetActive(true);
			soundOff.SetActive(false);
			PlayerPrefs.SetInt("sound", 0);
		}
		EventManager.ClickSoundEvent();
	}

	public void MusicBtn()
	{
		EventManager.ClickSoundEvent();
		if (PlayerPrefs.GetInt("music") == 0)
		{
			musicOn.SetActive(false);
			musicOff.SetActive(true);
			PlayerPrefs.SetInt("music", 1);
		}
		else
		{
			musicOn.SetActive(true);
			musicOff.SetActive(false);
			PlayerPrefs.SetInt("music", 0);
		}
	}

	public void ExitYes()
	{
		EventManager.ClickSoundEvent();
		Application.Quit();
	}

	public void ExitNo()
	{
		EventManager.ClickSoundEvent();
		ExitDialoge.SetActive(false);
	}

	public void OpenOtherLink(string url)
	{
		EventManager.ClickSoundEvent();
		Application.OpenURL(url);
	}
}
