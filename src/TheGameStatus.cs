/*
 * Holds the current game status and the HUD buttons that change it. The start button moves Loading
 * or WaittingUser to Playing and calls Main_Gameplay.LoadWave, and from Playing it switches back
 * to WaittingUser. The speed button toggles timeScale between 1 and 2 only while Playing, and
 * pause stops time and shows the pause panel. Callers set m_eGamestatus first and then call
 * SetGameStatus, which acts only on Winning and Losing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class TheGameStatus : MonoBehaviour {
    public enum GAME_STATUS {
        Loading,
        WaittingUser,
        Playing,
        Pausing,
        Winning,
        Losing
    }

    public enum SPECIAL_SKILL {
        Normal,
        Freeze,
        HomeDefense
    }

    public static TheGameStatus Instance;

    public Button m_buStartGame;
    public Button m_buFastSpeed;
    public Button m_buPause;
    public Sprite m_spStart;
    public Sprite m_spPause;

    public GameObject m_objWin;
    public GameObject m_objLose;
    public GameObject m_objPause;
    public GameObject m_objIAP;
    public GameObject m_objShop;
    public GameObject m_objTextPause;
    public Sprite m_spSpeedNormal;
    public Sprite m_spSpeedFast;
    public GAME_STATUS m_eGamestatus;
    public SPECIAL_SKILL m_eSpecialSkill;



    void Awake(){
        Instance = GetComponent<TheGameStatus>();
    }
    void Start () {
        ListenButton();
    }


    /// <summary>
    /// Only Winning and Losing do anything here. Both reset timeScale to 1, so the one-second wait
    /// in IE_WINNER runs at real speed even when time was sped up or paused.
    /// </summary>
    public void SetGameStatus() {
        switch (m_eGamestatus) {
            case GAME_STATUS.Loading:
                break;
            case GAME_STATUS.WaittingUser:
                break;
            case GAME_STATUS.Playing:
                break;
            case GAME_STATUS.Pausing:
                break;
            case GAME_STATUS.Winning:
                Time.timeScale = 1;
                StartCoroutine(IE_WINNER());
                break;
            case GAME_STATUS.Losing:
                Time.timeScale = 1;
                TheAudio.Instance_So.Sound_LOSE(1);
                m_objLose.SetActive(true);
                break;
        }
    }


    #region XU LY BUTTON UI
    public void ListenButton() {
        m_buStartGame.onClick.AddListener(() => {
            SetButton(m_buStartGame);
        });

        m_buFastSpeed.onClick.AddListener(() => {
            SetButton(m_buFastSpeed);
        });

        m_buPause.onClick.AddListener(() => {
            SetButton(m_buPause);
        });
    }

    /// <summary>
    /// Moving from Playing to WaittingUser changes only the status, the sprite and the pause text,
    /// and leaves time running. Returning to Playing calls LoadWave again, and that load returns
    /// early while enemies of the wave remain.
    /// </summary>
    public void SetButton(Button pButton) {
        if (pButton == m_buStartGame) {
            if (m_eGamestatus == GAME_STATUS.Playing) {
                m_eGamestatus = GAME_STATUS.WaittingUser;
                m_buStartGame.GetComponent<Image>().sprite = m_spStart;
                m_objTextPause.SetActive(true);
            }
            else if (m_eGamestatus == GAME_STATUS.WaittingUser) {
                m_eGamestatus = GAME_STATUS.Playing;
                Main_Gameplay.Instance.LoadWave();
                m_buStartGame.GetComponent<Image>().sprite = m_spPause;
                m_objTextPause.SetActive(false);
            }
            else if(m_eGamestatus == GAME_STATUS.Loading){
                m_eGamestatus = GAME_STATUS.Playing;
                Main_Gameplay.Instance.LoadWave();
                m_buStartGame.GetComponent<Image>().sprite = m_spPause;
                m_objTextPause.SetActive(false);
            }
        }
        else if (pButton == m_buFastSpeed) {
            if (m_eGamestatus == GAME_STATUS.Playing) {
                // Any timeScale other than exactly 1 is treated as fast and is set back to 1.
                if (Time.timeScale == 1) {
                    Time.timeScale = 2;
                    m_buFastSpeed.GetComponent<Image>().sprite = m_spSpeedFast;
                    Debug.Log("SPEED GAME FAST!");
                }
                else {
                    Time.timeScale = 1;
                    m_buFastSpeed.GetComponent<Image>().sprite = m_spSpeedNormal;
                    Debug.Log("SPEED GAME NORMAL!");
                }
            }
        }
        else if (pButton == m_buPause) {
            // Stops scaled time, including the wave-load and win coroutines. This class does not
            // restore it.
            Time.timeScale = 0;
            m_objPause.SetActive(true);
        }
    }
    #endregion

    /// <summary>
    /// Waits one second of scaled time, then plays the win sound and shows the star rating and info
    /// from Main_Gameplay.
    /// </summary>
    IEnumerator IE_WINNER() {
        yield return new WaitForSeconds(1);
        TheAudio.Instance_So.Sound_WIN(1);

        m_objWin.SetActive(true);
        Screen_Win.Instance.ShowStar(Main_Gameplay.Instance.GetStar());
        Screen_Win.Instance.ShowInfo();
    }

    /// <summary>
    /// Callers must start this with StartCoroutine. The delay runs in scaled time before the
    /// interstitial is shown.
    /// </summary>
    public IEnumerator IE_ShowInterstitial(float pTime) {
        yield return new WaitForSeconds(pTime);
        TheAdsAndIAPManager.Instance.ShowInterstitial();
    }
}
