/*
 * Sets the splash logo by platform on start, and ChangeOtherScene switches to the menu scene by
 * its constant name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainCode_Slash : MonoBehaviour {
    public Sprite m_spriLogoSoldatia, m_spriLogoSyraTra;
    public Image m_imLogoSlash;

    string m_stBundleIdentifier;
	// Use this for initialization
	void Start () {
        if(PlatformManager.Instance.m_ePlatform == PlatformManager.PLATFORM_MANAGER.ANDROID_ToyWar)
        {
            m_imLogoSlash.sprite = m_spriLogoSyraTra;
            // Only this platform gets half scale; the else branch sets scale back to one, so each
            // branch sets both sprite and scale.
            m_imLogoSlash.transform.localScale = Vector3.one * 0.5f;
        }
        else
        {
            m_imLogoSlash.sprite = m_spriLogoSoldatia;
            m_imLogoSlash.transform.localScale = Vector3.one;
        }
       
    }
	
    public void ChangeOtherScene()
    {
        SceneManager.LoadScene(TheConstDefine.NAME_SCENE_MENU);
    }
}
