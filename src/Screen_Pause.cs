/*
 * Runs the pause panel. Resume hides it, while restart, level selection and menu load scenes.
 * Music and sound buttons flip the mute on tagged audio sources, then redraw their labels and
 * colors from TheAudio's mute state. Showing the panel raises the shared popup flag and the banner
 * ad, and hiding it clears both.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Screen_Pause : MonoBehaviour 
{
	public Button m_buResume;
	public Button m_buRestart;
	public Button m_buLevelSelection;
	public Button m_buMenu;
	public Button m_buMusic;
	public Button m_buSound;
	public Button m_buTutorial;

	public Text m_txtTitle;
	public Text m_txtMusic;
	public Text m_txtSound;
	public Text m_txtResume;
	public Text m_txtRestart;
	public Text m_txtLevelSelection;
	public Text m_txtMenu;

	void Start ()
	{
		ListenButton ();
		ResizeText ();
		SetAudio ();
	}
	void ListenButton ()
	{
		m_buResume.onClick.AddListener (delegate{
			SetButton(m_buResume);
		});
      
		m_buRestart.onClick.AddListener (delegate{
			SetButton(m_buRestart);
		});   
		m_buLevelSelection.onClick.AddListener (delegate {
			SetButton(m_buLevelSelection);
		});
		m_buMenu.onClick.AddListener (delegate {
			SetButton(m_buMenu);
		}); 
		m_buMusic.onClick.AddListener (delegate {
			SetButton(m_buMusic);
		});
		m_buSound.onClick.AddListener (delegate {
			SetButton(m_buSound);
		});
		m_buTutorial.onClick.AddListener (delegate {
			SetButton(m_buTutorial);
		});
	}
	/// <summary>
	/// Branch chosen by reference comparison; an unmatched button does nothing. Time.timeScale
	/// persists across scene loads, which is why every leaving branch resets it to 1 before
	/// loading.
	/// </summary>
	void SetButton (Button pButton)
	{
		if (pButton == m_buResume) 
		{
			TheAudio.Instance_So.Click (1f);
			Time.timeScale = 1f;
			gameObject.SetActive (false);                  
		}
		else if (pButton == m_buRestart) {
			TheAudio.Instance_So.Click (1f);
			Time.timeScale = 1f;
			SceneManager.LoadScene ("Gameplay");                   
		}
		else if (pButton == m_buLevelSelection) {
			TheAudio.Instance_So.Click (1f);
			Time.timeScale = 1f;
			SceneManager.LoadScene ("LevelSelection");                		                   
		} 
		else if (pButton == m_buMenu) {
			TheAudio.Instance_So.Click (1f);
			Time.timeScale = 1f;
			SceneManager.LoadScene ("WorldSelection");
		} 
		else if (pButton == m_buMusic) {
			TheAudio.Instance_So.Click (1f);
			// Finds the first object tagged isMusic and sets its mute to the opposite of what
			// TheAudio.Instance_Mu reports. SetAudio then reads TheAudio again, so the label
			// follows the toggle only when both refer to the same AudioSource. The lookup throws
			// if no object carries the tag.
			GameObject.FindGameObjectWithTag ("isMusic").GetComponent<AudioSource> ().mute = !TheAudio.Instance_Mu.isMute ();
			SetAudio ();
		}
		else if (pButton == m_buSound) {
			TheAudio.Instance_So.Click (1f);
			// Same pattern as music, using the isSound tag and the sound instance.
			GameObject.FindGameObjectWithTag ("isSound").GetComponent<AudioSource> ().mute = !TheAudio.Instance_So.isMute ();
			SetAudio ();
		} else if (pButton == m_buTutorial) {
			TheAudio.Instance_So.Click (1f);
			// Opens the tutorial on top while the pause panel stays active underneath.
			Main_Gameplay.Instance.m_objPopupTutorial.SetActive (true);               
		}
	}
	void ResizeText ()
	{
		m_txtMusic.fontSize = Screen.width / 30;
		m_txtSound.fontSize = Screen.width / 30;
		m_txtResume.fontSize = Screen.width / 35;
		m_txtRestart.fontSize = Screen.width / 35;
		m_txtLevelSelection.fontSize = Screen.width / 40;
		m_txtMenu.fontSize = Screen.width / 35;

		m_buTutorial.GetComponentInChildren<Text> ().fontSize = Screen.width / 35;
	}
	/// <summary>
	/// Only reads the mute state to set gray or white and the on/off text; nothing is saved here.
	/// </summary>
	void SetAudio ()
	{
		if (TheAudio.Instance_Mu.isMute ()) {
			m_buMusic.GetComponent<Image> ().color = Color.gray;
			m_txtMusic.text = "Music off";              
		} else {
			m_buMusic.GetComponent<Image> ().color = Color.white;
			m_txtMusic.text = "Music on";              
		}

		if (TheAudio.Instance_So.isMute ()) {
			m_buSound.GetComponent<Image> ().color = Color.gray;
			m_txtSound.text = "Sound off";                
		} else {
			m_buSound.GetComponent<Image> ().color = Color.white;
			m_txtSound.text = "Sound on";
		}
	}
	/// <summary>
	/// Any code reading Main_Gameplay.m_bShowPopUp sees true while this panel is active; OnDisable
	/// undoes both steps.
	/// </summary>
	void OnEnable ()
	{
		Main_Gameplay.m_bShowPopUp = true;
		TheAdsAndIAPManager.Instance.ShowBanner ();
	}
	void OnDisable ()
	{
		Main_Gameplay.m_bShowPopUp = false;
		TheAdsAndIAPManager.Instance.HideBanner ();
	}
}
