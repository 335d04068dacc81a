/*
 * Drives the top bar UI. Awake publishes the static Instance. Start wires every button to the
 * single handler SetFunctionButton, which tells buttons apart by reference, then sizes the text to
 * the screen and shows the saved gem count. The back button loads whichever scene m_eBackScene
 * names.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class TheBarTop : MonoBehaviour {
	/// <summary>
	/// With None, the default, the back button only plays its click.
	/// </summary>
	public enum BACK_SCENE{None = 0, Menu, LevelSelection, WorlSelection, Gameplay};
	public BACK_SCENE m_eBackScene = BACK_SCENE.None;

	public static TheBarTop Instance;
	public Button m_buFacebook, m_buLike, m_buSpine, m_buAddGem, m_buSetting, m_Quit, m_buBack, m_More;

	public GameObject m_objScreenSetting, m_objScreenIAP, m_objScreenShop, m_objScreenQuit, m_objScreenSpin; 
	public List<bool> m_listShowingPopup;

	public GameObject m_objAddAniText;
	public Text m_txtGem, m_txtGemAni;

	void Awake () {
		Instance = GetComponent <TheBarTop>();
	}
	// Use this for initialization
	void Start () {
		ListenButton();
		ResizeText();
		ShowGem();
	}

	public void TurnOnAnimationText(int pGem, bool pPlus) {
		// Turning the object off and back on reruns anything that starts on enable, so the effect
		// restarts even while it is still showing. Example: pGem 5 with pPlus false shows "- 5".
		m_objAddAniText.SetActive(false);
		m_objAddAniText.SetActive(true);
		if (pPlus) {
			m_objAddAniText.GetComponentInChildren<Text>().text = "+ " + pGem;
		} else {
			m_objAddAniText.GetComponentInChildren<Text>().text = "- " + pGem;
		}
	}
	
	void SetFunctionButton (Button pButton) {
		if (pButton == m_buFacebook) {
			TheAudio.Instance_So.Click(1f);
			TheAdsAndIAPManager.Instance.Function_ShareFacebook(TheConstDefine.LINK_GOOGLE_PLAY);
		} else if (pButton == m_buLike) {
			TheAudio.Instance_So.Click(1f);
			Application.OpenURL(TheConstDefine.LINK_GOOGLE_PLAY);
		} else if (pButton == m_buSpine) {
			TheAudio.Instance_So.Click(1f);
			m_objScreenSpin.SetActive(true);
		} else if (pButton == m_buAddGem) {
			TheAudio.Instance_So.Click(1f);
			// The purchase screen opens only when it is assigned and not already active.
			if (m_objScreenIAP && !m_objScreenIAP.activeInHierarchy)
				m_objScreenIAP.SetActive(true);
		} else if (pButton == m_buSetting) {
			TheAudio.Instance_So.Click(1f);
			if (m_objScreenSetting)
				m_objScreenSetting.SetActive(true);
		} else if (pButton == m_Quit) {
			TheAudio.Instance_So.Click(1f);
			m_objScreenQuit.SetActive(true);
		} else if (pButton == m_More) {
			TheAudio.Instance_So.Click(1f);
			Application.OpenURL(TheConstDefine.LINK_MORE_GAME);
		} else if (pButton == m_buBack) {
			TheAudio.Instance_So.Click(1f);
			// BACK_SCENE.None matches no case, so no scene loads.
			switch (m_eBackScene) {
				case BACK_SCENE.Menu:
					SceneManager.LoadScene ("Menu");
					break;
				case BACK_SCENE.Gameplay:
					SceneManager.LoadScene ("Gameplay");
					break;
				case BACK_SCENE.LevelSelection:
					SceneManager.LoadScene ("LevelSelection");
					break;
				case BACK_SCENE.WorlSelection:
					SceneManager.LoadScene ("WorldSelection");
					break;
			}
		}
	}

	void ListenButton () {
		m_buFacebook.onClick.AddListener(() => {
			SetFunctionButton(m_buFacebook);
		});
		m_buLike.onClick.AddListener(() => {
			SetFunctionButton(m_buLike);
		});
		// Only the spin button may be left unassigned; every other button here must be set before
		// Start runs.
		if (m_buSpine) {
			m_buSpine.onClick.AddListener(() => {
				SetFunctionButton(m_buSpine);
			});
		}
		m_buAddGem.onClick.AddListener(() => {
			SetFunctionButton(m_buAddGem);
		});
		m_buSetting.onClick.AddListener(() => {
			SetFunctionButton(m_buSetting);
		});
		m_Quit.onClick.AddListener(() => {
			SetFunctionButton(m_Quit);
		});
		m_buBack.onClick.AddListener(() => {
			SetFunctionButton(m_buBack);
		});
		m_More.onClick.AddListener(() => {
			SetFunctionButton(m_More);
		});
	}

	public void ShowGem () {
		// Reads the stored value from PlayerPrefs, not the cached GEM_USER field.
		m_txtGem.text = TheCoinAndGem.Instance.GetGemUser().ToString();
	}

	public void ResizeText() {
		
		// Integer division ties the font sizes to screen width: at 1080 pixels the animated text
		// gets 30 and the counter gets 27.
		m_txtGemAni.fontSize = Screen.width / 35;
		m_txtGem.fontSize = Screen.width / 39;
	}

	/// <summary>
	/// Returns true as soon as any entry is true; an empty list gives false.
	/// </summary>
	public bool CheckShowingPopup() {
		for (int i = 0; i < m_listShowingPopup.Count; i++) {
			if (m_listShowingPopup [i]) {
				return true;
			}
		}
		return false;
	}
}
