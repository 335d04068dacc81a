/*
 * Pre-creates fixed pools of effect objects at startup and hands them out on request: shadow
 * explosions, fire bullets, range circles, level-up effects, airplane explosions and damage text.
 * Awake sets the static Instance and fills every pool, so callers can use it from their own Start.
 * Each Init_ method clones a prefab a set number of times at HIDE_POSION and parents the copies
 * under this object. Each Show method scans its array for the first copy not active in the
 * hierarchy, activates it and moves it to the requested position. Nothing here deactivates a copy,
 * so a slot is reused only after other code turns it off.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class ObjectPolling : MonoBehaviour {

    public static ObjectPolling Instance;

    public GameObject m_preShadowExplosion;
    public GameObject m_preBloodDie;
    public GameObject m_preFireBullet_Soldier;
    public GameObject m_preCircleDistance;

    /// <summary>
    /// Off-screen world position where every pooled copy is created; Instantiate takes it as a
    /// Vector3 with z 0.
    /// </summary>
    public Vector2 HIDE_POSION = new Vector2(500, 500);

    public GameObject m_preFireBullet_Canon;
    public GameObject m_preFireBullet_Airplane;
    public GameObject m_preFireBullet_Rocket;

    public GameObject[] m_arrShadowExplosion;
    public GameObject[] m_arrCircleDistance;
    public GameObject[] m_arrFireBullet_Soldier;
    public GameObject[] m_arrFireBullet_Canon;
    public GameObject[] m_arrFireBullet_Airplane;
    public GameObject[] m_arrFireBullet_Rocket;
    public GameObject[] m_arrTextBlood;
    public GameObject m_preProperties;
    public GameObject m_preSmockingBuilding;
    public GameObject m_objEffLevelUp;
    public GameObject[] m_arrEffLevelUp;
    public GameObject m_preHomeExplosionByAirplane;
    public GameObject m_objLight;
    public GameObject m_objExplosionAirplane;
    public GameObject[] m_arrExplosionAirplane;

    void Awake()
    {
        // Instance refers to the ObjectPolling found on this GameObject; any other ObjectPolling
        // that wakes later replaces it.
        Instance = GetComponent<ObjectPolling>();
        Init();
    }

    void Init()
    {
        // Pool sizes are fixed here: 20 shadow explosions, 10 of each of the four bullet kinds, 5
        // circles, 30 level-up effects and 5 airplane explosions. A Show call made while every
        // copy of its kind is active does nothing.
        Init_ShadowExplosion(20);
        Init_FireBullet_Soldier(10);

        Init_CircleDistance(5);

        Init_LevelUp(30);

        Init_ExplosionAirplane(5);

        // From here on these four fields hold single scene instances rather than prefabs, and
        // ShowExploisionAtHomeByAirplane toggles that one instance.
        m_preProperties = Instantiate(m_preProperties, HIDE_POSION, Quaternion.identity);
        m_preSmockingBuilding = Instantiate(m_preSmockingBuilding, HIDE_POSION, Quaternion.identity);
        // Init_LevelUp has already cloned its 30 copies from m_objEffLevelUp, so the pool is built
        // from the prefab before this field is replaced by its own instance.
        m_objEffLevelUp = Instantiate(m_objEffLevelUp, HIDE_POSION, Quaternion.identity);
        m_preHomeExplosionByAirplane = Instantiate(m_preHomeExplosionByAirplane, HIDE_POSION, Quaternion.identity);
    }

    /// <summary>
    /// HomeExplosionByAirplane : vụ nổ nhà tại thời điểm select wolrd, thực hiện distance airplane
    /// </summary>
    public void ShowExploisionAtHomeByAirplane(Vector2 pPosion)
    {
        // Only one instance exists, so a second call while it is still active is ignored and the
        // running effect keeps its old position.
        if(!m_preHomeExplosionByAirplane.activeInHierarchy)
        {
            m_preHomeExplosionByAirplane.SetActive(true);
            m_preHomeExplosionByAirplane.transform.position = pPosion;
        }
    }

    /// <summary>
    /// Same pattern as every Init_ method: allocate p_iNumber slots, clone the prefab into each at
    /// HIDE_POSION and parent it here so the copies are destroyed along with this object.
    /// </summary>
    void Init_LevelUp(int p_iNumber)
    {
        m_arrEffLevelUp = new GameObject[p_iNumber];
        for (int i = 0; i < m_arrEffLevelUp.Length; i++)
        {
            m_arrEffLevelUp[i] = Instantiate(m_objEffLevelUp, HIDE_POSION, Quaternion.identity);
            m_arrEffLevelUp[i].transform.SetParent(this.transform);
        }
    }

    public void ShowEffLevelUp(Vector2 pPosion)
    {
        // First-fit scan: the lowest-index inactive copy is used and the loop breaks, so one copy
        // is shown per call. With all 30 active, the call returns without effect.
        for (int i = 0; i < m_arrEffLevelUp.Length; i++)
        {
            if (!m_arrEffLevelUp[i].activeInHierarchy)
            {
                m_arrEffLevelUp[i].SetActive(true);
                m_arrEffLevelUp[i].transform.position = pPosion;
                break;
            }
        }
    }

    void Init_ShadowExplosion(int p_iNumber)
    {
        m_arrShadowExplosion = new GameObject[p_iNumber];
        for (int i = 0; i < m_arrShadowExplosion.Length; i++)
        {
            m_arrShadowExplosion[i] = Instantiate(m_preShadowExplosion, HIDE_POSION, Quaternion.identity);
            m_arrShadowExplosion[i].transform.SetParent(this.transform);
        }
    }

    public void ShowShadowExplosion(Vector2 pPosion, Vector3 pScale)
    {
        for (int i = 0; i < m_arrShadowExplosion.Length; i++)
        {
            if (!m_arrShadowExplosion[i].activeInHierarchy)
            {
                m_arrShadowExplosion[i].SetActive(true);
                // pScale overwrites the copy's localScale on every use, so a reused copy never
                // keeps the size from its previous showing.
                m_arrShadowExplosion[i].transform.localScale = pScale;
                m_arrShadowExplosion[i].transform.position = pPosion;
                break;
            }
        }
    }

    void Init_ExplosionAirplane(int p_iNumber)
    {
        m_arrExplosionAirplane = new GameObject[p_iNumber];
        for (int i = 0; i < m_arrExplosionAirplane.Length; i++)
        {
            m_arrExplosionAirplane[i] = Instantiate(m_objExplosionAirplane, HIDE_POSION, Quaternion.identity);
            m_arrExplosionAirplane[i].transform.SetParent(this.transform);
        }
    }

    public void ShowExplosionAirplane(Vector2 pPosion)
    {
        for (int i = 0; i < m_arrExplosionAirplane.Length; i++)
        {
            if (!m_arrExplosionAirplane[i].activeInHierarchy)
            {
                m_arrExplosionAirplane[i].SetActive(true);
                m_arrExplosionAirplane[i].transform.position = pPosion;
                break;
            }
        }
    }

    /// <summary>
    /// Fills four pools of p_iNumber copies each, one per bullet prefab, in the order soldier,
    /// canon, airplane, rocket that ShowFireBullet_Soldier maps to ids 1 to 4.
    /// </summary>
    void Init_FireBullet_Soldier(int p_iNumber)
    {
        m_arrFireBullet_Soldier = new GameObject[p_iNumber];
        for (int i = 0; i < m_arrFireBullet_Soldier.Length; i++)
        {
            m_arrFireBullet_Soldier[i] = Instantiate(m_preFireBullet_Soldier, HIDE_POSION, Quaternion.identity);
            m_arrFireBullet_Soldier[i].transform.SetParent(this.transform);
        }

        m_arrFireBullet_Canon = new GameObject[p_iNumber];
        for (int i = 0; i < m_arrFireBullet_Canon.Length; i++)
        {
            m_arrFireBullet_Canon[i] = Instantiate(m_preFireBullet_Canon, HIDE_POSION, Quaternion.identity);
            m_arrFireBullet_Canon[i].transform.SetParent(this.transform);
        }

        m_arrFireBullet_Airplane = new GameObject[p_iNumber];
        for (int i = 0; i < m_arrFireBullet_Canon.Length; i++)
        {
            m_arrFireBullet_Airplane[i] = Instantiate(m_preFireBullet_Airplane, HIDE_POSION, Quaternion.identity);
            m_arrFireBullet_Airplane[i].transform.SetParent(this.transform);
        }

        m_arrFireBullet_Rocket = new GameObject[p_iNumber];
        for (int i = 0; i < m_arrFireBullet_Canon.Length; i++)
        {
            m_arrFireBullet_Rocket[i] = Instantiate(m_preFireBullet_Rocket, HIDE_POSION, Quaternion.identity);
            m_arrFireBullet_Rocket[i].transform.SetParent(this.transform);
        }
    }

    public void ShowFireBullet_Soldier(int pId, Vector2 pPosion)
    {
        // pId selects the pool: 1 soldier, 2 canon, 3 airplane, 4 rocket. Any other id matches no
        // case and shows nothing. For example, pId 3 activates the first idle airplane copy at
        // pPosion.
        switch (pId)
        {
            case 1:
                for (int i = 0; i < m_arrFireBullet_Soldier.Length; i++)
                {
                    if (!m_arrFireBullet_Soldier[i].activeInHierarchy)
                    {
                        m_arrFireBullet_Soldier[i].SetActive(true);
                        m_arrFireBullet_Soldier[i].transform.position = pPosion;
                        break;
                    }
                }
                break;
            case 2:
                for (int i = 0; i < m_arrFireBullet_Canon.Length; i++)
                {
                    if (!m_arrFireBullet_Canon[i].activeInHierarchy)
                    {
                        m_arrFireBullet_Canon[i].SetActive(true);
                        m_arrFireBullet_Canon[i].transform.position = pPosion;
                        break;
                    }
                }
                break;
            case 3:
                for (int i = 0; i < m_arrFireBullet_Airplane.Length; i++)
                {
                    if (!m_arrFireBullet_Airplane[i].activeInHierarchy)
                    {
                        m_arrFireBullet_Airplane[i].SetActive(true);
                        m_arrFireBullet_Airplane[i].transform.position = pPosion;
                        break;
                    }
                }
                break;
            case 4:
                for (int i = 0; i < m_arrFireBullet_Rocket.Length; i++)
                {
                    if (!m_arrFireBullet_Rocket[i].activeInHierarchy)
                    {
                        m_arrFireBullet_Rocket[i].SetActive(true);
                        m_arrFireBullet_Rocket[i].transform.position = pPosion;
                        break;
                    }
                }
                break;
        }
    }

    void Init_CircleDistance(int p_iNumber)
    {
        m_arrCircleDistance = new GameObject[p_iNumber];
        for (int i = 0; i < m_arrCircleDistance.Length; i++)
        {
            m_arrCircleDistance[i] = Instantiate(m_preCircleDistance, HIDE_POSION, Quaternion.identity);
            m_arrCircleDistance[i].transform.SetParent(this.transform);
        }
    }

    public void ShowCircleDistance(Vector2 pPosion, float pScale)
    {
        for (int i = 0; i < m_arrCircleDistance.Length; i++)
        {
            if (!m_arrCircleDistance[i].activeInHierarchy)
            {
                m_arrCircleDistance[i].SetActive(true);
                // Vector2.one * pScale converts to a Vector3 with z 0, so pScale 2 gives a
                // localScale of (2, 2, 0).
                m_arrCircleDistance[i].transform.localScale = Vector2.one * pScale;
                m_arrCircleDistance[i].transform.position = pPosion;
                break;
            }
        }
    }

    /// <summary>
    /// Init does not allocate m_arrTextBlood, so this works on whatever array the public field
    /// holds. Unlike the other Show methods, it leaves the copy's position unchanged.
    /// </summary>
    public void ShowTextBlood(int pBlood)
    {
        for (int i = 0; i < m_arrTextBlood.Length; i++)
        {
            if (!m_arrTextBlood[i].activeInHierarchy)
            {
                m_arrTextBlood[i].SetActive(true);
                // GetComponentInChildren also searches the copy itself. The label reads "- "
                // followed by the number, so pBlood 25 shows "- 25".
                m_arrTextBlood[i].GetComponentInChildren<Text>().text = "- " + pBlood;
                break;
            }
        }
    }
}
