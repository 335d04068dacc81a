/*
 * Runs the settings panel. Start scales fonts, syncs the audio buttons, wires listeners and picks
 * the about logo and contact text by platform. Music and sound clicks flip the mute on TheAudio's
 * own sources, and SetAudio both redraws the buttons and saves the state as 0 for muted or 1 for
 * audible. Reset deletes up to six per-world save files, clears every PlayerPrefs key and reloads
 * the Menu scene. While enabled, the panel counts itself in TheBarTop's popup list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using System.IO;

public class Screen_Setting : MonoBehaviour 
{
	public Button m_buMusic;
	public Button m_buSound;
	public Button m_buFacebook;
	public Button m_buLikeUs;
	public Button m_buResetGame;

	public Sprite m_logoSoldatia;
	public Sprite m_logoNormeNia;

	public Image m_sptLogoAbout;
	
	public Text m_txtTitle;
	public Text m_txtMusic;
	public Text m_txtSound;
	public Text m_txtFacebook;
	public Text m_txtLikeUs;
	public Text m_txtAbout;
	public Text m_txtResetGame;
	public Text m_txtAbout_Title;
	public Text m_txtAbout_Soldatia;
	public Text m_txtAbout_Add;
	public Text m_txtAbout_Mail;
	public Text m_txtNote_Tit;
	public Text m_txtNote_Content;
	public Text m_txtNote_Continue;

	void Start ()
	{
		ResizeText ();      
		SetAudio ();
		ListenButton ();
		// Only the one named platform gets the second logo and text; every other platform gets the
		// first.
		if (PlatformManager.Instance.m_ePlatform == PlatformManager.PLATFORM_MANAGER.ANDROID_ToyWar) {
			m_sptLogoAbout.sprite = m_logoNormeNia;
			m_txtAbout_Mail.text = "Email: contact@studio-two.example";
		} else {
			m_sptLogoAbout.sprite = m_logoSoldatia;
			m_txtAbout_Mail.text = "Email: support@studio-one.example";
		}
	}
	public void ShowScreen (GameObject pGameO)
	{
		pGameO.SetActive (true);
	}
	public void HideScreen (GameObject pGameO)
	{
		pGameO.SetActive (false);
	}
	void ListenButton ()
	{
		m_buMusic.onClick.AddListener (delegate {
			SetFuntionButton(m_buMusic);
		});
		m_buSound.onClick.AddListener (delegate {
			SetFuntionButton(m_buSound);
		});
		m_buResetGame.onClick.AddListener (delegate {
			SetFuntionButton(m_buResetGame);
		});
		m_buFacebook.onClick.AddListener (delegate {
			SetFuntionButton(m_buFacebook);
		});
		m_buLikeUs.onClick.AddListener (delegate {
			SetFuntionButton(m_buLikeUs);
		});
	}
	void SetFuntionButton (Button pButton)
	{
		if (pButton == m_buMusic) 
		{
			TheAudio.Instance_So.Click (1f);
			// Mutes the same source TheAudio.Instance_Mu checks, so SetAudio right after always
			// shows the new state.
			TheAudio.Instance_Mu.m_audioSource.mute = !TheAudio.Instance_Mu.isMute ();
			SetAudio ();                  
		}
		else if (pButton == m_buSound) {
			TheAudio.Instance_So.Click (1f);
			TheAudio.Instance_So.m_audioSource.mute = !TheAudio.Instance_So.isMute ();
			SetAudio ();                   
		}
		else if (pButton == m_buFacebook) 
		{
			TheAudio.Instance_So.Click (1f);
            TheAdsAndIAPManager.Instance.Function_ShareFacebook (TheConstDefine.LINK_GOOGLE_PLAY);
		}
		else if (pButton == m_buLikeUs) 
		{
			TheAudio.Instance_So.Click (1f);
			Application.OpenURL (TheConstDefine.LINK_GOOGLE_PLAY);
		}
		else if (pButton == m_buResetGame) 
		{
			TheAudio.Instance_So.Click (1f);
			ResetGame ();
		}
	}
	void ResizeText ()
	{	
		m_txtMusic.fontSize = Screen.width / 30;		
		m_txtSound.fontSize = Screen.width / 30;		
		m_txtFacebook.fontSize = Screen.width / 36;		
		m_txtLikeUs.fontSize = Screen.width / 36;		
		m_txtAbout.fontSize = Screen.width / 36;		
		m_txtResetGame.fontSize = Screen.width / 36;

		m_txtAbout_Soldatia.fontSize = Screen.width / 15;
		m_txtAbout_Add.fontSize = Screen.width / 48;
		m_txtAbout_Mail.fontSize = Screen.width / 40;

		m_txtNote_Content.fontSize = Screen.width / 30;
		m_txtNote_Continue.fontSize = Screen.width / 38;
	}
	/// <summary>
	/// Also called from Start, so the saved music and sound values are rewritten with the current
	/// mute state even when nothing is toggled.
	/// </summary>
	void SetAudio ()
	{
		if (TheAudio.Instance_Mu.isMute ()) {
			m_buMusic.GetComponent<Image> ().color = Color.gray;
			m_txtMusic.text = "Music off";
			TheCoinAndGem.Instance.SaveStatusMusic (0);
		} else {
			m_buMusic.GetComponent<Image> ().color = Color.white;
			TheCoinAndGem.Instance.SaveStatusMusic (1);
			m_txtMusic.text = "Music on";
		}

		if (TheAudio.Instance_So.isMute ()) {
			m_buSound.GetComponent<Image> ().color = Color.gray;
			m_txtSound.text = "Sound off";
			TheCoinAndGem.Instance.SaveStatusSound (0);
		} else {
			m_buSound.GetComponent<Image> ().color = Color.white;
			m_txtSound.text = "Sound on";
			TheCoinAndGem.Instance.SaveStatusSound (1);
		}
	}
	/// <summary>
	/// Runs immediately on click, with no confirmation. Each file is checked before deletion, so
	/// missing worlds are skipped without error.
	/// </summary>
	void ResetGame ()
	{
		if (File.Exists (ThePathDataManager.m_UserData_World_1)) {
			File.Delete (ThePathDataManager.m_UserData_World_1);
		}
		if (File.Exists (ThePathDataManager.m_UserData_World_2)) {
			File.Delete (ThePathDataManager.m_UserData_World_2);
		}
		if (File.Exists (ThePathDataManager.m_UserData_World_3)) {
			File.Delete (ThePathDataManager.m_UserData_World_3);
		}
		if (File.Exists (ThePathDataManager.m_UserData_World_4)) {
			File.Delete (ThePathDataManager.m_UserData_World_4);
		}
		if (File.Exists (ThePathDataManager.m_UserData_World_5)) {
			File.Delete (ThePathDataManager.m_UserData_World_5);
		}
		if (File.Exists (ThePathDataManager.m_UserData_World_6)) {
			File.Delete (ThePathDataManager.m_UserData_World_6);
		}

        // DeleteAll removes every PlayerPrefs key, not only level progress.
        PlayerPrefs.DeleteAll ();
        // Writes the cleared prefs to disk before the scene change instead of waiting for a normal
        // exit.
        PlayerPrefs.Save ();
        SceneManager.LoadScene ("Menu");
	}
	void OnEnable ()
	{		
		// Moves the panel to the end of its parent's children so it draws over its siblings.
		transform.SetAsLastSibling ();
		// Adds one entry per enable. List.Remove in OnDisable takes out only the first matching
		// true, so enable and disable must stay paired for the list length to return to its
		// earlier value.
		TheBarTop.Instance.m_listShowingPopup.Add (true);
	}
	void OnDisable ()
	{
		TheBarTop.Instance.m_listShowingPopup.Remove (true);
	}
}
