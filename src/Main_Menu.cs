/*
 * Shows a platform-dependent logo, then loads the WorldSelection scene once the m_fTimeWait
 * countdown has run out and InitDataToSDAndroid reports its data loaded.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Main_Menu : MonoBehaviour {

	public Text m_txtLoading;

	public Sprite m_LogoGame, m_LogoGame2;

	public Image m_imageLogo;

	public float m_fTimeWait = 5;
	
	void Start(){

		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		if(PlatformManager.Instance.m_ePlatform == PlatformManager.PLATFORM_MANAGER.ANDROID_RealCombat2)
		{
			m_imageLogo.sprite = m_LogoGame2;
		}
		else
		{
			m_imageLogo.sprite = m_LogoGame;
		}

		m_txtLoading.fontSize = Screen.width / 35;
	
	}
	
	void Update(){
		Loading ();
	}

	public void Loading(){

		m_fTimeWait -= Time.deltaTime;
		// The timer keeps falling below zero while the load is pending; the scene changes on the
		// first frame both checks pass.
		if(m_fTimeWait <= 0 && InitDataToSDAndroid.Instance.m_bLoadDataDone)
		{
			SceneManager.LoadScene("WorldSelection");
		}

	}


}
