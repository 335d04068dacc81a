/*
 * Drives the victory screen: it exposes itself through a static Instance, links three buttons to
 * scene loads and scales its text to the screen width. Callers use ShowStar to reveal the earned
 * stars one after another and ShowInfo to fill in place, level, kills, misses and coins and to
 * award gems. Enabling the screen logs the win to analytics and starts an interstitial ad after a
 * delay.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Screen_Win : MonoBehaviour {

    public static Screen_Win Instance;

    public Button m_buRestart, m_buLevelSelection, m_buMenu;
    public GameObject[] m_arrObjStar;
    public Text m_txtTitle, m_txtNameWorld, m_txtLevel, m_txtRestart, m_txtLevelSelection, m_txtMenu, m_txtContent_1, m_txtContent_2, m_txtContent_3, m_txtContent_4, m_txtContent_5;

    void Awake() {
        Instance = this.GetComponent<Screen_Win>();
    }

    void Start() {
        ListenButton();
        ResizeText();
    }

    void ListenButton() {
        // All three buttons share SetButton, which tells them apart by reference and loads the
        // matching scene by name.
        m_buRestart.onClick.AddListener(() => SetButton(m_buRestart));
        m_buLevelSelection.onClick.AddListener(() => SetButton(m_buLevelSelection));
        m_buMenu.onClick.AddListener(() => SetButton(m_buMenu));
    }

    void SetButton(Button pButton) {
        if (pButton == m_buRestart) {
            TheAudio.Instance_So.Click(1);
            SceneManager.LoadScene("Gameplay");
        } else if (pButton == m_buLevelSelection) {
            TheAudio.Instance_So.Click(1);
            SceneManager.LoadScene("LevelSelection");
        } else if (pButton == m_buMenu) {
            TheAudio.Instance_So.Click(1);
            SceneManager.LoadScene("WorldSelection");
        }
    }

    void ResizeText() {
        m_txtTitle.fontSize = Screen.width / 22;
        m_txtNameWorld.fontSize = Screen.width / 30;
        m_txtLevel.fontSize = Screen.width / 30;
        m_txtRestart.fontSize = Screen.width / 35;
        m_txtLevelSelection.fontSize = Screen.width / 40;
        m_txtMenu.fontSize = Screen.width / 35;
        m_txtContent_1.fontSize = Screen.width / 40;
        m_txtContent_2.fontSize = Screen.width / 40;
        m_txtContent_3.fontSize = Screen.width / 40;
        m_txtContent_4.fontSize = Screen.width / 40;
        m_txtContent_5.fontSize = Screen.width / 40;
    }

    //Show Star
    public IEnumerator IE_ShowStar(float pTime, GameObject pStar) {
        yield return new WaitForSeconds(pTime);
        TheAudio.Instance_So.Sound_Star(1);
        pStar.SetActive(true);
        pStar.GetComponent<Image>().color = Color.white;
    }

    public void ShowStar(int pNumStar) {
        Debug.Log("Show star");
        for (int i = 0; i < pNumStar; i++) {
            // Each star waits 0.4 seconds longer than the one before, so three stars appear at 1,
            // 1.4 and 1.8 seconds; pNumStar must not exceed the length of m_arrObjStar.
            StartCoroutine(IE_ShowStar(1 + i * 0.4f, m_arrObjStar[i]));
        }
    }

    public void ShowInfo() {
        // Only world indices 0 to 2 set a place name; any other value leaves the text as it was.
        switch (TheIndexLevelManager.INDEX_WORKD) {
            case 0:
                m_txtNameWorld.text = "PLACE: " + TheGameConfig.NAME_WORLD_1;
                break;
            case 1:
                m_txtNameWorld.text = "PLACE: " + TheGameConfig.NAME_WORLD_2;
                break;
            case 2:
                m_txtNameWorld.text = "PLACE: " + TheGameConfig.NAME_WORLD_3;
                break;
        }
        m_txtLevel.text = "Level: " + (TheIndexLevelManager.INDEX_LEVEL + 1).ToString();
        //Calculate Killed, Miss & Money
        m_txtContent_1.text = "KILLED: " + Main_Gameplay.Instance.m_iKilled;
        m_txtContent_2.text = "MISS: " + Main_Gameplay.Instance.m_iMiss;
        m_txtContent_4.text = Main_Gameplay.Instance.m_iCurrentCoin + " $";
        // The reward is one gem per 20 coins with a minimum of one, e.g. 450 coins gives 22 gems
        // and 15 coins gives 1.
        int pGem = Main_Gameplay.Instance.m_iCurrentCoin / 20;
        if (pGem == 0) {
            pGem = 1;
        }
        // The gems are credited and saved here at once; IE_GetGem only updates the display later.
        TheCoinAndGem.Instance.GEM_USER += pGem;
        TheCoinAndGem.Instance.SaveGemUser(TheCoinAndGem.Instance.GEM_USER);
        StartCoroutine(IE_GetGem(2));
    }

    IEnumerator IE_GetGem(float pTime) {
        yield return new WaitForSeconds(pTime);
        m_txtContent_4.text = "0 $";
        yield return new WaitForSeconds(1);
        // The same formula is worked out again from m_iCurrentCoin, so the shown count matches the
        // credited one as long as the coins don't change during the 3 second wait.
        int pGem = Main_Gameplay.Instance.m_iCurrentCoin / 20;
        if (pGem == 0) pGem = 1;
        m_txtContent_5.text = pGem.ToString();
        TheBarTop.Instance.TurnOnAnimationText(pGem, true);
    }

    void OnEnable() {
        string pContentImput = " Difficuft: " + TheGameConfig.GAME_DIFFICULT + ", World: " + (TheIndexLevelManager.INDEX_WORKD + 1) + ", Level: " + (TheIndexLevelManager.INDEX_LEVEL + 1) + ", CurrentHeart: " + Main_Gameplay.Instance.m_iCurrentHeart + ", STARS: " + Main_Gameplay.Instance.GetStar();
        GoogleAnalyticsV4.instance.LogEvent("WIN", "Victory: " + pContentImput, string.Empty, 0);
        // The coroutine runs on this component, so deactivating the win screen before the 2 second
        // delay ends stops it.
        StartCoroutine(TheGameStatus.Instance.IE_ShowInterstitial(2f));
    }
}
