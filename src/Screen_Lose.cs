/*
 * Drives the game-over panel. Each button click goes through one dispatcher, which loads another
 * scene, asks for a rewarded ad, shows a note with the life price, or spends gems on extra hearts.
 * A gem purchase sets a flag and waits two seconds in a coroutine. It then adds hearts to the
 * running gameplay, switches the game status back to Playing and hides the panel. The public ad
 * variant does the same with the video reward count. Each time the panel is shown, it resets the
 * note and the purchase flag, logs an analytics event and schedules an interstitial.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class Screen_Lose : MonoBehaviour
{
	/// <summary>
	/// Static handle assigned in Start, so it stays null until the panel has first been enabled and
	/// started. After that it points at the most recently started instance.
	/// </summary>
	public static Screen_Lose Instance;

	public Button m_buRestart;
	public Button m_buLevelSelection;
	public Button m_buLevelSelection2;
	public Button m_buShowScreenNote;
	public Button m_buMenu;
	public Button m_WathchVideo;
	public Button m_buBuyLife;

	public GameObject m_objScreenNote;

	public Text m_txtTitle;
	public Text m_txtGetLife_1;
	public Text m_txtGetLife_2;
	public Text m_txtRestart;
	public Text m_txtLevelSelection;
	public Text m_txtMenu;

	/// <summary>
	/// True from a successful gem purchase until the panel is next enabled, which blocks a second
	/// charge during the two-second wait.
	/// </summary>
	bool m_bBuyingLife;

	/// <summary>
	/// Unity runs Start once, after the first OnEnable, so listeners are registered only once per
	/// instance however often the panel is shown.
	/// </summary>
	void Start ()
	{
		Instance = this;
		ListenButton ();
		ResizeText();
	}
	void ListenButton ()
	{
		m_buRestart.onClick.AddListener (delegate {
			SetButton (m_buRestart);
		});   
		m_buLevelSelection.onClick.AddListener (delegate {
			SetButton (m_buLevelSelection);
		});
		m_buLevelSelection2.onClick.AddListener (delegate {
			SetButton (m_buLevelSelection2);
		});
		m_buMenu.onClick.AddListener (delegate {
			SetButton (m_buMenu);
		}); 
		m_WathchVideo.onClick.AddListener (delegate {
			SetButton (m_WathchVideo);
		}); 
		m_buBuyLife.onClick.AddListener (delegate {
			SetButton (m_buBuyLife);
		});
		m_buShowScreenNote.onClick.AddListener (delegate {
			SetButton (m_buShowScreenNote);
		});
	}
	/// <summary>
	/// Picks a branch by comparing the clicked button by reference, and a button that matches none
	/// does nothing. Both level-selection buttons share one branch.
	/// </summary>
	void SetButton (Button pButton)
	{
		if (pButton == m_buRestart) 
		{
			TheAudio.Instance_So.Click (1f);
			SceneManager.LoadScene ("Gameplay");                  
		}
		else if (pButton == m_buLevelSelection || pButton == m_buLevelSelection2) {
			TheAudio.Instance_So.Click (1f);
			SceneManager.LoadScene ("LevelSelection");                   
		} 
		else if (pButton == m_buMenu) {
			TheAudio.Instance_So.Click (1f);
			SceneManager.LoadScene ("WorldSelection");                		                   
		} 
		else if (pButton == m_WathchVideo) {
			TheAudio.Instance_So.Click (1f);
			// Only passes the life-gift key; this method grants no hearts itself.
			TheAdsAndIAPManager.Instance.ShowAdsRewarded (TheConstDefine.GIFT_LIFE);		                  
		}
		else if (pButton == m_buShowScreenNote) {
			TheAudio.Instance_So.Click (1f);
			m_objScreenNote.SetActive(true);
			// GetComponentInChildren searches the note object itself before its children and
			// returns the first Text found, so the message and the price go to whichever Text
			// components come first in that hierarchy.
			m_objScreenNote.GetComponentInChildren<Text> ().text = "You'll get " + TheGameConfig.NUM_LIFE_WHEN_BUY_LIFE + " hearts !";
			m_objScreenNote.GetComponentInChildren<Button> ().GetComponentInChildren<Text> ().text = TheGameConfig.PRICE_WHEN_BUY_LIFE_AT_GAME_OVER.ToString();
		} 
		else if (pButton == m_buBuyLife && !m_bBuyingLife) {
			TheAudio.Instance_So.Click (1f);
			// Buying needs the price in gems or more; with fewer, the IAP screen opens and no gems
			// are taken. A tap during the wait after buying is ignored.
			if (TheGameConfig.PRICE_WHEN_BUY_LIFE_AT_GAME_OVER <= TheCoinAndGem.Instance.GEM_USER) 
			{
				TheCoinAndGem.Instance.GEM_USER = TheCoinAndGem.Instance.GEM_USER - TheGameConfig.PRICE_WHEN_BUY_LIFE_AT_GAME_OVER;
				TheCoinAndGem.Instance.SaveGemUser (TheCoinAndGem.Instance.GEM_USER);
				TheBarTop.Instance.TurnOnAnimationText (TheGameConfig.PRICE_WHEN_BUY_LIFE_AT_GAME_OVER, false);
				TheBarTop.Instance.ShowGem ();
				// Set before the coroutine starts, so a second tap during the wait fails the flag
				// test above and skips this branch.
				m_bBuyingLife = true;
				StartCoroutine (ReloadGameplay (2f));
			} else 
			{
				TheAudio.Instance_So.Click (1f);
				TheBarTop.Instance.m_objScreenIAP.SetActive (true);
			}
		}
    }
	/// <summary>
	/// After pTime seconds, adds NUM_LIFE_WHEN_BUY_LIFE to the heart count; with a configured value
	/// of 3, a count of 0 becomes 3. WaitForSeconds uses scaled time, and deactivating the panel
	/// first stops the coroutine, so no hearts are added.
	/// </summary>
	IEnumerator ReloadGameplay (float pTime)
	{
		yield return new WaitForSeconds (pTime);
		Main_Gameplay.Instance.m_iCurrentHeart = Main_Gameplay.Instance.m_iCurrentHeart + TheGameConfig.NUM_LIFE_WHEN_BUY_LIFE;
		TheGameStatus.Instance.m_eGamestatus = TheGameStatus.GAME_STATUS.Playing;
		Main_Gameplay.Instance.m_txtCurrentHeart.text = Main_Gameplay.Instance.m_iCurrentHeart.ToString ();
		gameObject.SetActive (false);
	}
	/// <summary>
	/// Public twin of ReloadGameplay for video rewards, adding NUM_LIFE_WHEN_WATCH_VIDEO_REWARD
	/// instead. The caller must start it with StartCoroutine on this component while the panel is
	/// active.
	/// </summary>
	public IEnumerator ReloadGameplay_WatchAds (float pTime)
	{
		yield return new WaitForSeconds (pTime);
		Main_Gameplay.Instance.m_iCurrentHeart = Main_Gameplay.Instance.m_iCurrentHeart + TheGameConfig.NUM_LIFE_WHEN_WATCH_VIDEO_REWARD;
		TheGameStatus.Instance.m_eGamestatus = TheGameStatus.GAME_STATUS.Playing;
		Main_Gameplay.Instance.m_txtCurrentHeart.text = Main_Gameplay.Instance.m_iCurrentHeart.ToString ();
		gameObject.SetActive (false);
	}
	/// <summary>
	/// Font sizes follow screen width through integer division; a 1080-pixel width gives 36, 30, 27
	/// and 30.
	/// </summary>
	void ResizeText ()
	{
		m_txtGetLife_1.fontSize = Screen.width / 30;
		m_txtRestart.fontSize = Screen.width / 35;
		m_txtLevelSelection.fontSize = Screen.width / 40;
		m_txtMenu.fontSize = Screen.width / 35;
	}
	void OnEnable ()
	{
		// Hides a note left open from the previous showing and re-arms the buy button.
		m_objScreenNote.SetActive (false);
		m_bBuyingLife = false;

		string st = " Difficuft: " + TheGameConfig.GAME_DIFFICULT + ", World: "
					+ (TheIndexLevelManager.INDEX_WORKD + 1) + ", Level: " + (TheIndexLevelManager.INDEX_LEVEL + 1);
		GoogleAnalyticsV4.instance.LogEvent ("LOSE", "GameOver: " + st, string.Empty, 0);
		// The coroutine is started on this panel, not on TheGameStatus, so hiding the panel within
		// the 1.5 seconds cancels the interstitial.
		StartCoroutine (TheGameStatus.Instance.IE_ShowInterstitial (1.5f));
	}
}
