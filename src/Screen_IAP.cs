/*
 * Drives a store popup with a coins tab and a boosts tab. Opening it shows the tab chosen by
 * m_bShowBoosts, raises it above sibling UI, sets Main_Gameplay.m_bShowPopUp, switches
 * TheGameStatus to WaittingUser and adds an entry to TheBarTop's list of showing popups. OnDisable
 * undoes each of these steps. The tab buttons flip m_bShowBoosts and redraw; OnEnable does not
 * reset it, so the popup reopens on the last tab shown.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class Screen_IAP : MonoBehaviour
{
    public static Screen_IAP Instance;
    public Button m_buBack;
    public string m_stBackToScene;
    public TheGameStatus.GAME_STATUS m_eCurrenGameStatus;

    public GameObject m_objCOINS;
    public GameObject m_objBOOSTS;
    public bool m_bShowBoosts;

    public Sprite m_spCoin;
    public Sprite m_spBoosts;
    public Image m_imTitle;
    public Text m_txtSeccess;
    /// <summary>
    /// Game status from before the popup opened, restored on close. It is written only when
    /// TheGameStatus.Instance exists.
    /// </summary>
    private TheGameStatus.GAME_STATUS m_CurrentGameStatus;

    void Awake()
    {
        Instance = this;
    }

    public void ShowPopup(GameObject pPopup)
    {
        pPopup.SetActive(true);
    }

    public void HidePopup(GameObject pPopup)
    {
        pPopup.SetActive(false);
    }

    public void SetShow()
    {
        if (!m_bShowBoosts)
        {
            m_objCOINS.SetActive(true);
            m_objBOOSTS.SetActive(false);
            m_imTitle.sprite = m_spCoin;
        }
        else
        {
            m_objCOINS.SetActive(false);
            m_objBOOSTS.SetActive(true);
            m_imTitle.sprite = m_spBoosts;
        }
    }

    void OnEnable()
    {
        SetShow();

        transform.SetAsLastSibling();

        Main_Gameplay.m_bShowPopUp = true;
        if (TheGameStatus.Instance)
        {
            m_CurrentGameStatus = TheGameStatus.Instance.m_eGamestatus;
            TheGameStatus.Instance.m_eGamestatus = TheGameStatus.GAME_STATUS.WaittingUser;
            TheGameStatus.Instance.SetGameStatus();
        }

        /// Add value to TheBarTop.m_ListShowingPopup
        TheBarTop.Instance.m_listShowingPopup.Add(true);
    }

    /// <summary>
    /// List.Remove(true) takes away one true entry, matching the single entry OnEnable added, so
    /// the list length tracks how many such popups are open.
    /// </summary>
    void OnDisable()
    {
        /// Remove value to BarTop.m_ListShowingPopUp
        TheBarTop.Instance.m_listShowingPopup.Remove(true);

        Main_Gameplay.m_bShowPopUp = false;

        if (TheGameStatus.Instance)
        {
            TheGameStatus.Instance.m_eGamestatus = m_CurrentGameStatus;
            TheGameStatus.Instance.SetGameStatus();
        }
    }

    public void Button_ShowBoosts()
    {
        TheAudio.Instance_So.Click(1);
        m_bShowBoosts = true;
        SetShow();
    }

    public void Button_ShowCoins()
    {
        TheAudio.Instance_So.Click(1);
        m_bShowBoosts = false;
        SetShow();
    }
}
