/*
 * Fades its black Image by setting alpha to the remaining time, and destroys itself at zero.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class Screen_Loading : MonoBehaviour
{
    public float m_fTime;

    void Update()
    {
        m_fTime -= Time.deltaTime;
        if (m_fTime <= 0)
        {
            Destroy(gameObject);
        }
        GetComponent<Image>().color = Color.black * m_fTime;
    }
}
