/*
 * Runs the four in-game skill buttons: each click is routed by button reference to a skill method,
 * which spends one stored charge from TheCoinAndGem, saves it, refreshes the button labels and
 * starts a cooldown. Update drains each cooldown by shrinking a black overlay image. A skill can
 * fire only when its cooldown timer is below 0.1, and with no charges left the purchase screen
 * opens instead. Timed effects (coin multiplier, freeze slowdown) run in coroutines that restore
 * the normal values afterwards. Other scripts read the static Instance, the public multipliers
 * m_iHesoCoin and m_fHeSo_Freeze, and call SetTextOfSkill after a purchase.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class TheSkillManager : MonoBehaviour {

    /// <summary>
    /// Set in Start; TrackIAP checks it for null before refreshing the skill labels.
    /// </summary>
    public static TheSkillManager Instance;

    public Button m_buSkill_Freeze;
    public Button m_buSkill_HomeDefense;
    public Button m_buSkill_Exploision;
	public Button m_buSkill_A;

    /// <summary>
    /// Assigned a prefab in the inspector; Start replaces the reference with a scene clone, and
    /// later SetActive calls act on that clone.
    /// </summary>
    public GameObject m_objSkillHomeDefense;    
	public GameObject m_objScreenSkillIce;	
    public GameObject m_objSkillExplosion;	
	public GameObject m_objSkillLevelUp;

	public Image m_imageBlackFreeze;
    public Image m_imageBlackSkillA;
    public Image m_imageBlackDefense;
    public Image m_imageBlackExplosion;

	/// <summary>
	/// Seconds of cooldown left. Skills fire only below 0.1, so these starting values (10, 12, 14,
	/// 16) keep the skills locked while their overlays drain, provided the overlay starts with a
	/// fill above zero.
	/// </summary>
	private float m_fTimeReset_Freeze = 10f;

	/// <summary>
	/// Speed factor for the freeze skill: 0.3 while the freeze is active, 1 otherwise.
	/// </summary>
	public float m_fHeSo_Freeze = 1f;
	public float m_fSetTimeReset_Freeze=10f;

	private float m_fTimeReset_SkillA = 12f;
    public float m_fSetTimeReset_SkillA = 10f;

	private float m_fTimeReset_Defense = 14f;
    public float m_fSetTimeReset_Defense = 10f;

	private float m_fTimeReset_Explosion = 16f;
    public float m_fSetTimeReset_Explosion = 10f;

	/// <summary>
	/// Coin multiplier: 1 normally, TheGameConfig.HESO_COIN while the super coin effect runs.
	/// </summary>
	public int m_iHesoCoin = 1;

    public Image m_imageTextCoin;
    public Sprite[] m_arrSpriteTextCoin;

	// Use this for initialization
	void Start () {
        Instance = this;
		m_iHesoCoin = 1;
        SetTextOfSkill();
        ListenButton();
        // Spawns the defense object at the position of the object tagged "isHome"; this needs that
        // object in the scene, or the call fails before ResizeFont runs.
        m_objSkillHomeDefense = Instantiate(m_objSkillHomeDefense, GameObject.FindGameObjectWithTag("isHome").transform.position, Quaternion.identity);
		// Cloned so that SkillLevelUp activates a scene instance rather than the prefab asset.
		m_objSkillLevelUp = Instantiate(m_objSkillLevelUp);
        ResizeFont();
    }

    // Update is called once per frame
    void Update ()
    {
		// countTime Reset of SkillFreeze
        if (m_imageBlackFreeze.fillAmount > 0)
        {
            // Counts down only while the overlay is visible. Once the timer goes negative, the
            // ratio is negative, Unity clamps fillAmount to 0 and this branch stops, leaving the
            // timer below 0.1 so the skill is ready again.
            m_fTimeReset_Freeze -= Time.deltaTime;
            // Example: with a total of 10 and 4 seconds passed, the timer reads 6 and the fill is
            // 0.6; a ratio above 1 (timer 12, total 10) is clamped to a full overlay.
            m_imageBlackFreeze.fillAmount = m_fTimeReset_Freeze / m_fSetTimeReset_Freeze;
        }
        // countTime Reset of Skill Level Up
        if (m_imageBlackSkillA.fillAmount > 0)
        {
            m_fTimeReset_SkillA -= Time.deltaTime;
            m_imageBlackSkillA.fillAmount = m_fTimeReset_SkillA / m_fSetTimeReset_SkillA;
        }

        // countTime Reset of SkillDefense
        if (m_imageBlackDefense.fillAmount > 0)
        {
            m_fTimeReset_Defense -= Time.deltaTime;
            m_imageBlackDefense.fillAmount = m_fTimeReset_Defense / m_fSetTimeReset_Defense;
        }

        // countTime Reset of SkillSuper Coin
        if (m_imageBlackExplosion.fillAmount > 0)
        {
            m_fTimeReset_Explosion -= Time.deltaTime;
            m_imageBlackExplosion.fillAmount = m_fTimeReset_Explosion / m_fSetTimeReset_Explosion;
        }

    }

    public void SetTextOfSkill()
    {
        // A count of zero shows "+" so the button signals that charges can be bought; otherwise
        // the label shows the number of stored charges.
        if (TheCoinAndGem.Instance.SKILL_DEFENSE == 0)
        {
            m_buSkill_HomeDefense.GetComponentInChildren<Text>().text = "+";
        }
        else
        {
            m_buSkill_HomeDefense.GetComponentInChildren<Text>().text = TheCoinAndGem.Instance.SKILL_DEFENSE.ToString();
        }
        if (TheCoinAndGem.Instance.SKILL_FREEZE == 0)
        {
            m_buSkill_Freeze.GetComponentInChildren<Text>().text = "+";
        }
        else
        {
            m_buSkill_Freeze.GetComponentInChildren<Text>().text = TheCoinAndGem.Instance.SKILL_FREEZE.ToString();
        }
        if (TheCoinAndGem.Instance.SKILL_EXPLOSION == 0)
        {
            m_buSkill_Exploision.GetComponentInChildren<Text>().text = "+";
        }
        else
        {
            m_buSkill_Exploision.GetComponentInChildren<Text>().text = TheCoinAndGem.Instance.SKILL_EXPLOSION.ToString();
        }
        if (TheCoinAndGem.Instance.SKILL_A == 0)
        {
            m_buSkill_A.GetComponentInChildren<Text>().text = "+";
        }
        else
        {
            m_buSkill_A.GetComponentInChildren<Text>().text = TheCoinAndGem.Instance.SKILL_A.ToString();
        }
    }

	public void ListenButton()
	{
		// Each lambda passes its own button, so SetButton can tell the four apart by reference.
		m_buSkill_Freeze.onClick.AddListener(() =>{SetButton (m_buSkill_Freeze);});
		m_buSkill_HomeDefense.onClick.AddListener(()=>{SetButton (m_buSkill_HomeDefense);});
		m_buSkill_Exploision.onClick.AddListener(()=>{SetButton (m_buSkill_Exploision);});
		m_buSkill_A.onClick.AddListener(()=>{SetButton (m_buSkill_A);});
	}

	public void SetButton(Button pButton)
	{
		// Buttons are compared by reference; a button that matches none of the four does nothing.
		if (pButton == m_buSkill_HomeDefense) {
			SkillHomeDefense ();
		}
		else if (pButton == m_buSkill_Exploision) 
        // Supper Coin
        {
            StartCoroutine(IE_SkillExplosion(10f));
		} 
		else if (pButton == m_buSkill_Freeze) 
        // Brr Skill
        {
			SkillFreeze ();
		}
		else if (pButton == m_buSkill_A) 
        // Level Up
        {
			SkillLevelUp ();
		}
	}

    IEnumerator IE_SkillExplosion(float pTime)
    {
        // Super Coin
        if (m_fTimeReset_Explosion < 0.1f)
        {
            // The charge is spent only here; the cooldown check above silently ignores clicks
            // while the skill is cooling down.
            if (TheCoinAndGem.Instance.SKILL_EXPLOSION > 0)
            {
                TheAudio.Instance_So.Sound_SkillExplosion(1);
                GoogleAnalyticsV4.instance.LogEvent("SKILL", "USE: Coin_x5", "", 0);                
                    // Swaps the coin label to the boosted sprite (index 1); index 0 is restored
                    // when the effect ends.
                    m_imageTextCoin.sprite = m_arrSpriteTextCoin[1];
                    m_imageBlackExplosion.fillAmount = 1;
                    // The cooldown starts from the effect length, but Update divides by
                    // m_fSetTimeReset_Explosion, so the overlay empties after
                    // SKILL_TIME_SUPPER_COIN seconds whatever the ratio shows at first.
                    m_fTimeReset_Explosion = TheGameConfig.SKILL_TIME_SUPPER_COIN;
				    TheCoinAndGem.Instance.SKILL_EXPLOSION -= 1;
				    TheCoinAndGem.Instance.Save_Skill_Explosion(TheCoinAndGem.Instance.SKILL_EXPLOSION);
				        SetTextOfSkill ();
                        // Other code reads this multiplier for the whole wait below; it goes back
                        // to 1 only when the coroutine resumes, so stopping or disabling this
                        // component leaves the boost in place.
                        m_iHesoCoin = TheGameConfig.HESO_COIN;
                        yield return new WaitForSeconds(TheGameConfig.SKILL_TIME_SUPPER_COIN);
                        m_iHesoCoin = 1;
                        m_imageTextCoin.sprite = m_arrSpriteTextCoin[0];
            }
            else{TheGameStatus.Instance.m_objIAP.SetActive(true);}
        }
    }

	void SkillFreeze()
	{
		// Refuses a second freeze while the ice screen is still shown, so two coroutines can never
		// fight over the reset.
		if (m_objScreenSkillIce.activeInHierarchy) {
			return;
		}
		if (m_fTimeReset_Freeze < 0.1f) 
		{
			if (TheCoinAndGem.Instance.SKILL_FREEZE > 0)
			{
				GoogleAnalyticsV4.instance.LogEvent ("SKILL", "USE: Freeze", "", 0);
                // Slows to 0.3 for TheGameConfig.SKILL_TIME_FREZZE seconds; IE_ResetFreeze later
                // hides the ice screen and sets the factor back to 1.
                m_fHeSo_Freeze = 0.3f;
                StartCoroutine(IE_ResetFreeze(TheGameConfig.SKILL_TIME_FREZZE));
                m_objScreenSkillIce.SetActive(true);
				TheCoinAndGem.Instance.SKILL_FREEZE -= 1;
				TheCoinAndGem.Instance.Save_Skill_Freeze(TheCoinAndGem.Instance.SKILL_FREEZE);
				SetTextOfSkill ();
				m_imageBlackFreeze.fillAmount = 1;
		        // The cooldown runs separately from the freeze effect; it uses
		        // m_fSetTimeReset_Freeze, not the effect duration.
		        m_fTimeReset_Freeze = m_fSetTimeReset_Freeze;
				TheAudio.Instance_So.Sound_SkillFrezze(1);
			}
			else{
				CallScreenIAP ();
			}
		}
	}

    IEnumerator IE_ResetFreeze(float pTime)
    {
        yield return new WaitForSeconds(pTime);
        m_objScreenSkillIce.SetActive(false);
        m_fHeSo_Freeze = 1;
    }

	void SkillHomeDefense()
	{
        // Also requires the defense object to be inactive; this method only turns it on, so it
        // must be switched off elsewhere before the skill can fire again.
        if (m_fTimeReset_Defense < 0.1f && m_objSkillHomeDefense.activeInHierarchy == false)
        {
            if (TheCoinAndGem.Instance.SKILL_DEFENSE > 0)
            {
				GoogleAnalyticsV4.instance.LogEvent ("SKILL", "USE: Home_Defense", "", 0);
				m_imageBlackDefense.fillAmount = 1;
		        m_fTimeReset_Defense = m_fSetTimeReset_Defense;
		        m_objSkillHomeDefense.SetActive(true);
				TheCoinAndGem.Instance.SKILL_DEFENSE -= 1;
				TheCoinAndGem.Instance.Save_Skill_Defense (TheCoinAndGem.Instance.SKILL_DEFENSE);
				SetTextOfSkill ();
				TheAudio.Instance_So.Sound_SkillDefense (1);
            }
            else
            {
				CallScreenIAP ();
            }
        }
	}

	void SkillLevelUp()
	{
		Debug.Log ("SKILL UP");
		// Kiem tra background de reser skill.

		// Xong thi update lai so luong item vua dung.
		if (m_fTimeReset_SkillA < 0.1f) 
		{
			if (TheCoinAndGem.Instance.SKILL_A > 0)
			{
				GoogleAnalyticsV4.instance.LogEvent ("SKILL", "USE: Level_Up", "", 0);
				m_imageBlackSkillA.fillAmount = 1;
				m_fTimeReset_SkillA = m_fSetTimeReset_SkillA;
				// Activates the cloned level-up object and hides the gameplay popup and circle
				// through Main_Gameplay.Instance.
				m_objSkillLevelUp.SetActive (true);
				TheCoinAndGem.Instance.SKILL_A -= 1;
				TheCoinAndGem.Instance.Save_Skill_A (TheCoinAndGem.Instance.SKILL_A);
				SetTextOfSkill ();
				TheAudio.Instance_So.Sound_SkillLevelUp (1);
				Main_Gameplay.Instance.m_objPopupProperties.SetActive (false);
				Main_Gameplay.Instance.m_objCircle.SetActive (false);
			}
			else{
				CallScreenIAP ();
			}
		}
	}

	void CallScreenIAP()
	{
		// Sets m_bShowBoosts to true before SetShow, so the purchase screen opens on its boosts
		// content; the super coin path only activates the IAP object and skips this flag.
		TheGameStatus.Instance.m_objIAP.SetActive (true);
		Screen_IAP.Instance.m_bShowBoosts = true;
		Screen_IAP.Instance.SetShow ();
	}

    void ResizeFont()
    {
        // Integer division scales the label with screen width: 1080 / 35 gives 30, with the
        // remainder dropped.
        m_buSkill_Freeze.GetComponentInChildren<Text>().fontSize = Screen.width / 35;
        m_buSkill_HomeDefense.GetComponentInChildren<Text>().fontSize = Screen.width/35;
        m_buSkill_Exploision.GetComponentInChildren<Text>().fontSize = Screen.width / 35;
        m_buSkill_A.GetComponentInChildren<Text>().fontSize = Screen.width / 35;
    }
}
