/*
 * Shows a looping slideshow of tutorial sprites with a caption, moved by the Next and Back buttons
 * and closed by Skip, with font sizes scaled to the screen width.
 */
using UnityEngine;
using UnityEngine.UI;

public class Screen_Tutorial : MonoBehaviour {
    public Sprite[] m_arrSpriteTutorial;
    public Image m_imSprite;
    int m_iIndex;
    public Text m_txtContent, m_txtNext, m_txtBack, m_txtSkip;

    void Start() {
        m_txtNext.fontSize = Screen.width / 35;
        m_txtBack.fontSize = Screen.width / 35;
        m_txtSkip.fontSize = Screen.width / 35;
    }

    void OnEnable() {
        m_iIndex = 0;
        transform.SetAsLastSibling();
        m_txtContent.fontSize = Screen.width / 20;
    }

    public void Button_Next() {
        TheAudio.Instance_So.Click(1);
        // The index wraps at both ends, so Next on the last sprite returns to the first and Back
        // on the first goes to the last.
        m_iIndex++;
        if (m_iIndex == m_arrSpriteTutorial.Length) {
            m_iIndex = 0;
        }
        m_imSprite.sprite = m_arrSpriteTutorial[m_iIndex];
        // Only the first two slides have captions; any later slide keeps the caption of the slide
        // shown before it.
        if (m_iIndex == 0) {
            m_txtContent.text = "HOW TO GET OUR SOLDIERS !";
        } else if (m_iIndex == 1) {
            m_txtContent.text = "HOW TO UPGRADE SOLDIERS !";
        }
    }

    public void Button_Back() {
        TheAudio.Instance_So.Click(1);
        m_iIndex--;
        if (m_iIndex == -1) {
            m_iIndex = m_arrSpriteTutorial.Length - 1;
        }
        m_imSprite.sprite = m_arrSpriteTutorial[m_iIndex];
        if (m_iIndex == 0) {
            m_txtContent.text = "HOW TO GET OUR SOLDIERS !";
        } else if (m_iIndex == 1) {
            m_txtContent.text = "HOW TO UPGRADE SOLDIERS !";
        }
    }

    public void Button_Skip() {
        TheAudio.Instance_So.Click(1);
        this.gameObject.SetActive(false);
    }
}
