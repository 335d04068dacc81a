/*
 * Runs a three-button daily gift panel. Tapping any button highlights it, picks one of three gem
 * amounts at random, shows a message, credits the gems after a delay and then closes the panel.
 * Start wires all three buttons to SetButton, which calls Button_Gift, which starts the
 * GetCoinAndClose coroutine. Each time the panel opens, OnEnable resets the buttons and hides the
 * message. The active state of m_objMess is the shared flag that allows one pick per opening.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Screen_DailyGift : MonoBehaviour
{
    public Button m_buButton1;
    public Button m_buButton2;
    public Button m_buButton3;

    public GameObject m_objMess;

    void Start()
    {
        HearingButton();
    }

    void HearingButton()
    {
        // Each lambda passes its own button, so SetButton can compare references to tell which one
        // was tapped.
        m_buButton1.onClick.AddListener(() => { SetButton(m_buButton1); });
        m_buButton2.onClick.AddListener(() => { SetButton(m_buButton2); });
        m_buButton3.onClick.AddListener(() => { SetButton(m_buButton3); });
    }

    /// <summary>
    /// The chosen button is enlarged to 1.1 and kept white, while the other two shrink to 0.9 and
    /// turn gray. The gem reward is random, so it does not depend on which button was picked.
    /// Once the message shows, the gift is taken and further taps are ignored.
    /// </summary>
    void SetButton(Button pButton)
    {
        if (m_objMess.activeSelf)
            return;

        if (pButton == m_buButton1)
        {
            m_buButton1.transform.localScale = Vector3.one * 1.1f;
            m_buButton2.transform.localScale = Vector3.one * 0.9f;
            m_buButton3.transform.localScale = Vector3.one * 0.9f;

            m_buButton1.GetComponent<Image>().color = Color.white;
            m_buButton2.GetComponent<Image>().color = Color.gray;
            m_buButton3.GetComponent<Image>().color = Color.gray;
        }
        else if (pButton == m_buButton2)
        {
            m_buButton1.transform.localScale = Vector3.one * 0.9f;
            m_buButton2.transform.localScale = Vector3.one * 1.1f;
            m_buButton3.transform.localScale = Vector3.one * 0.9f;

            m_buButton1.GetComponent<Image>().color = Color.gray;
            m_buButton2.GetComponent<Image>().color = Color.white;
            m_buButton3.GetComponent<Image>().color = Color.gray;
        }
        else if (pButton == m_buButton3)
        {
            m_buButton1.transform.localScale = Vector3.one * 0.9f;
            m_buButton2.transform.localScale = Vector3.one * 0.9f;
            m_buButton3.transform.localScale = Vector3.one * 1.1f;

            m_buButton1.GetComponent<Image>().color = Color.gray;
            m_buButton2.GetComponent<Image>().color = Color.gray;
            m_buButton3.GetComponent<Image>().color = Color.white;
        }

        Button_Gift();
    }

    /// <summary>
    /// Random.Range with integer bounds excludes the upper bound, so it returns 1, 2 or 3 and one
    /// case always matches. This method has no guard of its own; the repeat check lives in
    /// SetButton.
    /// </summary>
    public void Button_Gift()
    {
        switch (Random.Range(1, 4))
        {
            case 1:
                StartCoroutine(GetCoinAndClose(TheGameConfig.GIFT_COIN_1));
                break;
            case 2:
                StartCoroutine(GetCoinAndClose(TheGameConfig.GIFT_COIN_2));
                break;
            case 3:
                StartCoroutine(GetCoinAndClose(TheGameConfig.GIFT_COIN_3));
                break;
        }
    }

    void OnEnable()
    {
        // Hiding the message clears the taken flag, so each opening of the panel allows a new
        // pick.
        m_objMess.SetActive(false);

        // Moving the panel to the last sibling draws it above the other UI under the same parent.
        transform.SetAsLastSibling();
        m_buButton1.transform.localScale = Vector3.one;
        m_buButton2.transform.localScale = Vector3.one;
        m_buButton3.transform.localScale = Vector3.one;

        m_buButton1.GetComponent<Image>().color = Color.white;
        m_buButton2.GetComponent<Image>().color = Color.white;
        m_buButton3.GetComponent<Image>().color = Color.white;
    }

    IEnumerator GetCoinAndClose(int pCoin)
    {
        m_objMess.SetActive(true);
        m_objMess.GetComponentInChildren<Text>().text = "You get " + pCoin + " GEMS!";
        // Integer division scales the font with screen width: a 1080-pixel-wide screen gives size
        // 36.
        m_objMess.GetComponentInChildren<Text>().fontSize = Screen.width / 30;

        // Gems are credited only after this wait. Unity stops a coroutine when its object is
        // deactivated, so the panel has to stay open through this delay for the reward to be
        // applied.
        yield return new WaitForSeconds(1.5f);

        TheCoinAndGem.Instance.GEM_USER += pCoin;
        // The new total is saved right after pCoin is added, then the top bar is redrawn and plays
        // its gain animation for the same amount.
        TheCoinAndGem.Instance.SaveGemUser(TheCoinAndGem.Instance.GEM_USER);
        TheBarTop.Instance.ShowGem();
        TheBarTop.Instance.TurnOnAnimationText(pCoin, true);
        yield return new WaitForSeconds(2);
        Main_WorldSelection.Instance.m_objScreenGiftDaily.SetActive(false);
    }
}
