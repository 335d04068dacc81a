/*
 * Backs the quit prompt with public methods for UI events wired in the inspector. Each plays a
 * click, then shows or hides a given popup, quits the application, or opens the store link. Start
 * only scales fonts to the screen width.
 */
using UnityEngine;
using UnityEngine.UI;

public class Screen_Quit : MonoBehaviour 
{	
	public Text m_txtContent;	
	public Text m_txtLikeUs;	
	public Text m_txtQuitNow;

	void Start ()
	{		
		ResizeText ();
	}
	public void ShowPopup (GameObject pPopup)
	{
		TheAudio.Instance_So.Click (1f);
		pPopup.SetActive (true);
	}
	public void HidePopup (GameObject pPopup)
	{
		TheAudio.Instance_So.Click (1f);
		pPopup.SetActive (false);
	}
	public void Button_Quit ()
	{
		TheAudio.Instance_So.Click (1f);
		Application.Quit ();
	}
	public void Button_LikeUs ()
	{
		TheAudio.Instance_So.Click (1f);
		Application.OpenURL (TheConstDefine.LINK_GOOGLE_PLAY);
	}
	void ResizeText ()
	{
		m_txtContent.fontSize = Screen.width / 25;
		m_txtLikeUs.fontSize = Screen.width / 35;
		m_txtQuitNow.fontSize = Screen.width / 35;
	}
}
