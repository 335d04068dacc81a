/*
 * Sets up the world-selection screen. Awake may open the daily gift panel, restores the saved
 * difficulty and its tick sprite, replaces the music and sound objects with new prefab instances,
 * and starts menu music after a delay. Start shows an interstitial only while the static counter
 * pNumAds is 0, which holds only before the first Start increments it. WorldSelection handles the
 * difficulty buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;
using System;

public class Main_WorldSelection : MonoBehaviour {

	public static Main_WorldSelection Instance = null;
	public GameObject m_preMusic, m_preSound;
    
	public Sprite m_sTick,m_sNoTick;
	public Button[] m_arrButtonDiffcult;
	public static int pNumAds; 

	public GameObject m_objScreenGiftDaily;

	public Text m_txtEasy,m_txtNormal,m_txtHard;

	void Awake(){
        
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Instance = this;

		GiftDaily ();
		ResizeFont();

		TheGameConfig.GAME_DIFFICULT = PlayerPrefs.GetInt("GameDiffcult");

		SetButtonTick ();

		// Only the first object found with each tag is destroyed before the new copies are
		// created.
		GameObject objMusic = GameObject.FindGameObjectWithTag("isMusic");
		if(objMusic)
		{
			Destroy(objMusic);
		}
		GameObject objSound = GameObject.FindGameObjectWithTag("isSound");
		if(objSound)
		{
			Destroy(objSound);
		}
        
		Instantiate(m_preMusic);
		Instantiate(m_preSound);

		StartCoroutine(Delay ());
	}

	void Start(){
		
		if(pNumAds == 0)
		{
            TheAdsAndIAPManager.Instance.ShowInterstitial();
		}
		pNumAds++;
	}

	/// <summary>
	/// Runs 0.5 seconds after Awake; it then starts the menu music and stops the extra sound
	/// effect.
	/// </summary>
	IEnumerator Delay(){
		yield return new WaitForSeconds(0.5f);
		TheAudio.Instance_Mu.PlaySoundMenu();
		TheAudio.Instance_So.Stop_SoundExtral();
	}

	//EASY--- NOMAL--- HARD

	public void WorldSelection(int pDIFFICULT){

		TheAudio.Instance_So.Click(1);
		// Values 0 to 3 pass this range check; SetButtonTick has cases for 0, 1 and 2 only, so a
		// saved 3 leaves every button sprite as it was.
		if(pDIFFICULT < 4 && pDIFFICULT > -1)
		{
			TheGameConfig.GAME_DIFFICULT = pDIFFICULT;
			PlayerPrefs.SetInt("GameDiffcult",pDIFFICULT);
			PlayerPrefs.Save();
			SetButtonTick();
		}

	}

	private void SetButtonTick(){
		switch(PlayerPrefs.GetInt("GameDiffcult"))
		{
		case 0:
			m_arrButtonDiffcult[0].GetComponent<Image>().sprite = m_sTick;
			m_arrButtonDiffcult[1].GetComponent<Image>().sprite = m_sNoTick;
			m_arrButtonDiffcult[2].GetComponent<Image>().sprite = m_sNoTick;
			break;
		case 1:
			m_arrButtonDiffcult[0].GetComponent<Image>().sprite = m_sNoTick;
			m_arrButtonDiffcult[1].GetComponent<Image>().sprite = m_sTick;
			m_arrButtonDiffcult[2].GetComponent<Image>().sprite = m_sNoTick;
			break;
		case 2:
			m_arrButtonDiffcult[0].GetComponent<Image>().sprite = m_sNoTick;
			m_arrButtonDiffcult[1].GetComponent<Image>().sprite = m_sNoTick;
			m_arrButtonDiffcult[2].GetComponent<Image>().sprite = m_sTick;
			break;
		}
	}

	/// <summary>
	/// Opens the gift panel when the UTC year, month or day is greater than the stored one, then
	/// stores the current values; a stored day of 5 with the current day 6 opens it, the same day
	/// does not.
	/// </summary>
	private void GiftDaily(){

		if(DateTime.UtcNow.Year > TheCoinAndGem.Instance. Time_GetYear() ||
		    DateTime.UtcNow.Month > TheCoinAndGem.Instance. Time_GetMonth() ||
		    DateTime.UtcNow.Day > TheCoinAndGem.Instance. Time_GetDay() )
		{
			m_objScreenGiftDaily.SetActive(true);
			TheCoinAndGem.Instance. Time_SaveYear(DateTime.UtcNow.Year);
			TheCoinAndGem.Instance. Time_SaveMonth(DateTime.UtcNow.Month);
			TheCoinAndGem.Instance. Time_SaveDay(DateTime.UtcNow.Day);
		}
	}

	public void ResizeFont(){

		m_txtEasy.fontSize = Screen.width/40;
		m_txtNormal.fontSize = Screen.width/40;
		m_txtHard.fontSize = Screen.width/40;

	}
}
