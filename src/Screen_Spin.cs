/*
 * Runs a lucky wheel that costs gems: a button press checks the gem balance and takes the price,
 * then Update turns the wheel with a speed that shrinks every frame until it reaches zero. GetGift
 * maps the resting z angle to one of eight 45 degree sectors, highlights that sector's track and,
 * for some sectors, pays out gems after a delay. Enabling the screen picks a random start angle
 * and adds one entry to the top bar's list of open popups, and disabling it removes that entry.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;

public class Screen_Spin : MonoBehaviour {
    private float m_fTime;
    private bool m_bSpinning;
    public Transform m_objSpine;
    private float m_fAngle;
    public Text m_txtTextOnButtonSpin;
    /// <summary>
    /// m_pNewTime is the time left in the spin and also the current speed factor; m_pSpine scales
    /// it into degrees per frame.
    /// </summary>
    private float m_pNewTime, m_pSpine;
    public Text m_txtButtonSpin, m_txtTrack1, m_txtTrack2, m_txtTrack3, m_txtTrack4, m_txtTrack5, m_txtTrack6, m_txtTrack7, m_txtTrack8;
    public GameObject[] m_arrTrack = new GameObject[8];

    public void Bu_Back(GameObject pPopup) {
        pPopup.SetActive(false);
    }

    void Start() {
        ResizeFont();
    }

    void Update() {
        if (m_bSpinning) {
            // The timer falls by 0.3 per second, so a start value of 3 ends the spin after 10
            // seconds, and the 2 to 5 range gives about 6.7 to 16.7 seconds.
            m_pNewTime -= Time.deltaTime * 0.3f;
            // The turn per frame is the timer times m_pSpine, e.g. 3 × 3 = 9 degrees at the start,
            // falling to zero as the timer runs out.
            m_objSpine.eulerAngles -= new Vector3(0, 0, m_pNewTime * m_pSpine);
            if (m_pNewTime <= 0) {
                m_bSpinning = false;
                // Unity reports eulerAngles.z in the 0 to 360 range, which is the range the sector
                // checks in GetGift expect.
                m_fAngle = m_objSpine.eulerAngles.z;
                GetGift(m_fAngle);
            }
        }
    }

    void OnEnable() {
        m_txtTextOnButtonSpin.fontSize = Screen.width / 45;
        m_txtTextOnButtonSpin.text = "Spin with " + ThePriceConfig.PRICE_GEM_TO_SPIN_THE_WHEEL;
        // A random start angle means the result does not follow from where the last spin stopped.
        m_objSpine.eulerAngles = new Vector3(0, 0, Random.Range(0, 360));
        transform.SetAsLastSibling();
        // Each enable adds one true entry and OnDisable removes one, so every enable and disable
        // pair leaves the list as it was.
        TheBarTop.Instance.m_listShowingPopup.Add(true);
    }

    void OnDisable() {
        TheBarTop.Instance.m_listShowingPopup.Remove(true);
    }

    public void ButtonSpin() {
        // Presses during a spin are ignored, so a second spin can't be bought while one is
        // running.
        if (!m_bSpinning) {
            if (TheCoinAndGem.Instance.GEM_USER >= ThePriceConfig.PRICE_GEM_TO_SPIN_THE_WHEEL) {
                TheAudio.Instance_So.Click(1);
                // The price is taken and saved before the spin starts, so the charge stands even
                // if the screen closes mid-spin.
                TheCoinAndGem.Instance.GEM_USER -= ThePriceConfig.PRICE_GEM_TO_SPIN_THE_WHEEL;
                TheCoinAndGem.Instance.SaveGemUser(TheCoinAndGem.Instance.GEM_USER);
                TheBarTop.Instance.ShowGem();
                TheBarTop.Instance.TurnOnAnimationText(ThePriceConfig.PRICE_GEM_TO_SPIN_THE_WHEEL, false);
                // CallTrack enlarges the winning track and never shrinks it back, so scale and
                // colour are restored here before each new spin.
                ResetTrack();
                m_pNewTime = Random.Range(2f, 5f);
                m_pSpine = Random.Range(2f, 4f);
                m_bSpinning = true;
                GoogleAnalyticsV4.instance.LogEvent("SPIN", "Spin lucky wheel", string.Empty, 0);
            } else {
                TheAudio.Instance_So.Click(1);
                TheBarTop.Instance.m_objScreenIAP.SetActive(true);
                Screen_IAP.Instance.m_bShowBoosts = false;
                Screen_IAP.Instance.SetShow();
            }
        }
    }

    /// <summary>
    /// Each 45 degree sector maps to one track; only tracks 0, 2, 3 and 4 grant gems (2, 10, 15,
    /// 50). The top bar runs the wait, so closing the wheel does not lose the gems.
    /// </summary>
    void GetGift(float pAngle) {
        if (pAngle < 45) {
            Debug.Log("Gift 1");
            CallTrack(0);
            TheBarTop.Instance.StartCoroutine(IE_AddGem(2));
        } else if (pAngle >= 45 && pAngle < 90) {
            Debug.Log("Gift 2");
            CallTrack(1);
        } else if (pAngle >= 90 && pAngle < 135) {
            Debug.Log("Gift 3");
            CallTrack(2);
            TheBarTop.Instance.StartCoroutine(IE_AddGem(10));
        } else if (pAngle >= 135 && pAngle < 180) {
            Debug.Log("Gift 4");
            CallTrack(3);
            TheBarTop.Instance.StartCoroutine(IE_AddGem(15));
        } else if (pAngle >= 180 && pAngle < 225) {
            Debug.Log("Gift 5");
            CallTrack(4);
            TheBarTop.Instance.StartCoroutine(IE_AddGem(50));
        } else if (pAngle >= 225 && pAngle < 270) {
            Debug.Log("Gift 6");
            CallTrack(5);
        } else if (pAngle >= 270 && pAngle < 315) {
            Debug.Log("Gift 7");
            CallTrack(6);
        } else if (pAngle >= 315 && pAngle < 360) {
            Debug.Log("Gift 8");
            CallTrack(7);
        }
    }

    //Add Gem
    IEnumerator IE_AddGem(int Gem) {
        yield return new WaitForSeconds(1);
        TheCoinAndGem.Instance.GEM_USER += Gem;
        TheCoinAndGem.Instance.SaveGemUser(TheCoinAndGem.Instance.GEM_USER);
        TheBarTop.Instance.ShowGem();
        TheBarTop.Instance.TurnOnAnimationText(Gem, true);
    }

    //Track Active
    void CallTrack(int n) {
        for (int i = 0; i < m_arrTrack.Length; i++) {
            if (i == n) {
                m_arrTrack[i].transform.localScale = Vector3.one * 1.3f;
                m_arrTrack[i].GetComponent<Image>().color = Color.white;
            } else {
                m_arrTrack[i].GetComponent<Image>().color = Color.gray;
            }
        }
    }

    void ResetTrack() {
        for (int i = 0; i < m_arrTrack.Length; i++) {
            m_arrTrack[i].transform.localScale = Vector3.one;
            m_arrTrack[i].GetComponent<Image>().color = Color.white;
        }
    }

    //Size Text
    public void ResizeFont() {
        // Sizes follow the screen width with integer division, e.g. a width of 1080 gives 28 for
        // the button and 27 for each track label.
        m_txtButtonSpin.fontSize = Screen.width / 38;
        m_txtTrack1.fontSize = Screen.width / 40;
        m_txtTrack2.fontSize = Screen.width / 40;
        m_txtTrack3.fontSize = Screen.width / 40;
        m_txtTrack4.fontSize = Screen.width / 40;
        m_txtTrack5.fontSize = Screen.width / 40;
        m_txtTrack6.fontSize = Screen.width / 40;
        m_txtTrack7.fontSize = Screen.width / 40;
        m_txtTrack8.fontSize = Screen.width / 40;
    }
}
