/*
 * Gives an object a limited lifetime of m_fTimeLife seconds, after which it is either deactivated
 * (Actice, for reuse) or destroyed. OnEnable restarts the countdown each time the object is
 * reactivated, and plays a laser sound when a player is assigned.
 */
using UnityEngine;

public class TheTimeLife : MonoBehaviour {

    public enum TYPE
    {
        Destroy,
        Actice

    }

    public TYPE m_eType;
    public float m_fTimeLife;
    public float m_fTime;
    public ThePlayer pThePlayer;
    void Start()
    {
        m_fTime = m_fTimeLife;
    }
    void Update()
    {
        m_fTime -= Time.deltaTime;
        if (m_fTime <= 0)
        {
            if (m_eType == TYPE.Actice)
            {
                gameObject.SetActive(false);
            }
            else
            {
                Destroy(gameObject);
            }
        }
    }
    /// <summary>
    /// Runs on every activation, so reused objects always get their full lifetime back.
    /// </summary>
    void OnEnable()
    { 
        m_fTime = m_fTimeLife;
        if (pThePlayer != null)
        {
            TheAudio.Instance_So.SoldierShotLaser(0.5f);
        }
    }
}
