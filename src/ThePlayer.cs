/*
 * Runs one placed tower. Start sets its fire delay, range circle, sell price, damage and level
 * badge from its type and level, and each Playing frame it aims at one enemy and shoots it.
 * Enemies enter and leave m_arrObjEnemy through the trigger callbacks, and FindQuaternion picks
 * the first live entry as pEnemy and sets the goal rotation that Rotation turns toward.
 * ResetTimeShot and Shot share m_bShot as a reload flag: the timer sets it and a shot clears it.
 * Rocket towers launch m_objRocket at the target, and every other type activates the beam and
 * damages the enemy at once.
 */
using UnityEngine;
using System.Collections.Generic; // this for list, dictionary

public class ThePlayer : MonoBehaviour {

	public string m_strNamePlayer;

	public enum PLAYER_TYPE
	{
		Soldier_1, Soldier_2, Soldier_3, Canon,CanonAirplane,Rocket
	}

	public enum LEVEL
	{
		Level_1 , Level_2, Level_3, Level_4, Level_5,Level_6,Level_7
	}

	public PLAYER_TYPE m_ePlayerType;
	public LEVEL m_eLevel;

	/// <summary>
	/// Only a default; Init overwrites it with half the configured build price for the type.
	/// </summary>
	public int m_iPriceToSellMe = 10;

	/// <summary>
	/// Enemies now inside the trigger, in entry order; FindQuaternion targets the first non-null
	/// entry, so the earliest entrant still listed is shot first.
	/// </summary>
	public List<GameObject> m_arrObjEnemy;

	Quaternion m_quaGoalDirection;
	public GameObject m_objExplosion;

	public Sprite[] m_spLevel;
	public GameObject m_objBeamBullet;
	public int m_iDamBullet;

	/// <summary>
	/// Reload flag: true means the next Playing frame with a target fires. m_fTimeResetShot counts
	/// down while the flag is false and starts at 0.5, so the first shot comes after half a second
	/// of play; later waits use m_fTimeDelayShot.
	/// </summary>
	bool m_bShot;
	float m_fTimeResetShot = 0.5f;
	float m_fTimeDelayShot;

	public GameObject m_objRocket;

	public Transform m_tranPlayer;
	public Transform m_tranLaser;	
	Transform m_tranThis;

	/// <summary>
	/// This same component, handed to the rocket as its shooter.
	/// </summary>
	ThePlayer m_thePlayer;

	void Start()
	{
		m_tranThis = transform;

		m_thePlayer = GetComponent<ThePlayer>();

		Init();

		SetLevelForPlayer();

		// The pooled smoke object is shared, so it is placed here only when it is inactive; one
		// that is already showing is not moved.
		if (!ObjectPolling.Instance.m_preSmockingBuilding.activeInHierarchy) {

			ObjectPolling.Instance.m_preSmockingBuilding.SetActive (true);
			ObjectPolling.Instance.m_preSmockingBuilding.transform.position = m_tranThis.position;
		}

		TheAudio.Instance_So.Sound_UsingPlayer (1f);
	}


	/// <summary>
	/// Badge renderer whose sprite SetLevelForPlayer swaps by level.
	/// </summary>
	public SpriteRenderer m_sLevel;

	void Update()
	{		
		// Order matters: the target is refreshed before aiming and firing, and the reload timer
		// runs after Shot, so a flag it sets this frame fires on the next one.
		if (TheGameStatus.Instance.m_eGamestatus == TheGameStatus.GAME_STATUS.Playing) {

			FindQuaternion ();
			Rotation ();
			Shot ();		
			ResetTimeShot (m_fTimeDelayShot);

			if (m_ePlayerType == PLAYER_TYPE.Soldier_1) {
				if (m_tranLaser.gameObject.activeInHierarchy) {

					if (pEnemy) {
						
						// Stretches the laser along X to reach the target. At 5 units apart the X
						// scale is 0.6 * 5 = 3, and Y stays 1. Only Soldier_1 does this, and only
						// while the laser is shown.
						pLaserScale = new Vector2 (0.6f * Vector2.Distance (m_tranLaser.position, pEnemy.transform.position), 1);

						m_tranLaser.localScale = pLaserScale;
					}
				}
			}
		}
	}
	Vector2 pLaserScale;

	void Init()
	{		
		// Random starting facing from 0 to 359 degrees, because the integer Random.Range excludes
		// 360.
		m_tranPlayer.eulerAngles = new Vector3 (0, 0, Random.Range(0,360));

		// Each case sets the reload time and shows the pooled range circle at this spot. It scales
		// the child Circle to the range (range 3 gives scale 3,3) and sets the sell price to half
		// the build price with integer division (25 gives 12).
		switch (m_ePlayerType) {
		case PLAYER_TYPE.Soldier_1:

			m_fTimeDelayShot = TheGameConfig.TIME_DELAY_SHOT_SOLDIER_1;
			ObjectPolling.Instance.ShowCircleDistance (m_tranThis.position, TheGameConfig.DISTANCE_PLAYER_OF_SOLIDER_1);
			m_tranThis.FindChild ("Circle").localScale = Vector2.one * TheGameConfig.DISTANCE_PLAYER_OF_SOLIDER_1;

			m_iPriceToSellMe = TheGameConfig.PRICE_PLAYER_OF_SOLIDER_1 / 2;
			break;

		case PLAYER_TYPE.Soldier_2:

			m_fTimeDelayShot = TheGameConfig.TIME_DELAY_SHOT_SOLDIER_2;
			ObjectPolling.Instance.ShowCircleDistance (m_tranThis.position, TheGameConfig.DISTANCE_PLAYER_OF_SOLIDER_2);
			m_tranThis.FindChild ("Circle").localScale = Vector2.one * TheGameConfig.DISTANCE_PLAYER_OF_SOLIDER_2;

			m_iPriceToSellMe = TheGameConfig.PRICE_PLAYER_OF_SOLIDER_2 / 2;

			break;

		case PLAYER_TYPE.Soldier_3:

			m_fTimeDelayShot = TheGameConfig.TIME_DELAY_SHOT_SOLDIER_3;
			ObjectPolling.Instance.ShowCircleDistance (m_tranThis.position, TheGameConfig.DISTANCE_PLAYER_OF_SOLIDER_3);
			m_tranThis.FindChild ("Circle").localScale = Vector2.one * TheGameConfig.DISTANCE_PLAYER_OF_SOLIDER_3;

			m_iPriceToSellMe = TheGameConfig.PRICE_PLAYER_OF_SOLIDER_3 / 2;

			break;

		case PLAYER_TYPE.Canon:

			m_fTimeDelayShot = TheGameConfig.TIME_DELAY_SHOT_CANON;
			ObjectPolling.Instance.ShowCircleDistance (m_tranThis.position, TheGameConfig.DISTANCE_PLAYER_OF_CANON);
			m_tranThis.FindChild ("Circle").localScale = Vector2.one * TheGameConfig.DISTANCE_PLAYER_OF_CANON;

			m_iPriceToSellMe = TheGameConfig.PRICE_PLAYER_OF_CANON / 2;
			break;

		case PLAYER_TYPE.CanonAirplane:

			m_fTimeDelayShot = TheGameConfig.TIME_DELAY_SHOT_CANONAIRPLANE;
			ObjectPolling.Instance.ShowCircleDistance (m_tranThis.position, TheGameConfig.DISTANCE_PLAYER_OF_CANONARIPLANE);
			m_tranThis.FindChild ("Circle").localScale = Vector2.one * TheGameConfig.DISTANCE_PLAYER_OF_CANONARIPLANE;

			m_iPriceToSellMe = TheGameConfig.PRICE_PLAYER_OF_CANONARIPLANE / 2;

			break;

		case PLAYER_TYPE.Rocket:

			m_fTimeDelayShot = TheGameConfig.TIME_DELAY_SHOT_CANONAIRPLANE;
			ObjectPolling.Instance.ShowCircleDistance (m_tranThis.position, TheGameConfig.DISTANCE_PLAYER_OF_ROCKET);
			m_tranThis.FindChild ("Circle").localScale = Vector2.one * TheGameConfig.DISTANCE_PLAYER_OF_ROCKET;

			m_iPriceToSellMe = TheGameConfig.PRICE_PLAYER_OF_ROCKET / 2;
			break;
		}
	}

	void Rotation()
	{		
		// Turns at most 6 degrees per frame, whatever the frame time, so a 90 degree turn takes 15
		// frames; firing does not wait for the turn to finish.
		if (m_tranPlayer.rotation != m_quaGoalDirection) {
			m_tranPlayer.rotation = Quaternion.RotateTowards (m_tranPlayer.rotation, m_quaGoalDirection, 6f);
		}
	}

	/// <summary>
	/// Current target, also read by the laser stretch in Update and by SetShotBullet; it is cleared
	/// when the enemy leaves the trigger or is found inactive.
	/// </summary>
	public GameObject pEnemy;

	void FindQuaternion()
	{		
		// A new target is chosen only when there is none, so the tower stays on one enemy until it
		// is lost. Null entries are skipped but stay in the list.
		if (pEnemy == null) {
			
			if (m_arrObjEnemy.Count > 0) {

				for (int i = 0; i < m_arrObjEnemy.Count; i++) {

					if (m_arrObjEnemy [i] != null) {
						pEnemy = m_arrObjEnemy [i];
						break;
					}
				}					
			}
		}

		if (pEnemy != null) {

			// An inactive enemy is dropped from the list and untargeted. This frame keeps the old
			// goal rotation and Shot skips it; the next call picks another enemy.
			if (pEnemy.activeInHierarchy) {
				moveDirection = m_tranPlayer.position - pEnemy.transform.position;
			} else {
				m_arrObjEnemy.Remove (pEnemy);
				pEnemy = null;
				return;
			}

			// A zero vector gives no direction, so the previous goal is kept when the tower and
			// the enemy share a position.
			if (moveDirection != Vector3.zero) {
				// moveDirection points from the enemy to the tower, and subtracting 270 turns the
				// sprite's up axis toward the enemy. An enemy straight to the right gives atan2 =
				// 180 degrees, and 180 - 270 = -90, which rotates up onto right.
				angle = Mathf.Atan2 (moveDirection.y, moveDirection.x) * Mathf.Rad2Deg - 270f;
				{
					m_quaGoalDirection = Quaternion.AngleAxis (angle, Vector3.forward);
				}
			}
		}
	}
	Vector3 moveDirection;
	float angle;	

	TheRocket m_theRocket;
	void Shot()
	{
		// Needs both the ready flag and a target. With no target the flag stays set, so the shot
		// goes out on the first frame an enemy is acquired.
		if (m_bShot && pEnemy != null) {

			SetShotBullet ();
			m_bShot = false;		
		}
	}

	void SetShotBullet()
	{		
		// The tower has one rocket object. Activating it again moves it back here and retargets
		// it, even if it is still flying.
		if (m_ePlayerType == PLAYER_TYPE.Rocket) {

			TheAudio.Instance_So.ShotRocket (0.5f);

			m_objRocket.SetActive (true);
			m_objRocket.transform.position = m_tranThis.position;

			m_theRocket = m_objRocket.GetComponent<TheRocket>();
			m_theRocket.m_tranTarget = pEnemy.transform;
			m_theRocket.m_PlayerShotMe = m_thePlayer;

		} else {

			// This switch only picks the sound and the pooled fire effect. Soldier_1 has no case,
			// so it fires silently but still shows the beam and deals damage.
			switch (m_ePlayerType) {
			case PLAYER_TYPE.Canon:
				
				TheAudio.Instance_So.ShotCanon (0.8f);
				ObjectPolling.Instance.ShowFireBullet_Soldier (2, pEnemy.transform.position);

				break;

			case PLAYER_TYPE.CanonAirplane:
				
				TheAudio.Instance_So.ShotAirPlane (0.8f);
				ObjectPolling.Instance.ShowFireBullet_Soldier (3, pEnemy.transform.position);

				break;

			case PLAYER_TYPE.Soldier_2:
				
				TheAudio.Instance_So.SoldierShot (0.3f);
				ObjectPolling.Instance.ShowFireBullet_Soldier (1, pEnemy.transform.position);

				break;

			case PLAYER_TYPE.Soldier_3:
				
				TheAudio.Instance_So.SoldierShotMachine (0.4f);
				ObjectPolling.Instance.ShowFireBullet_Soldier (1, pEnemy.transform.position);

				break;
			}
			m_objBeamBullet.SetActive (true);

			// The shooter is set on the enemy before the damage call, so the enemy already knows
			// it when HitButllet runs.
			m_theEnemy = pEnemy.GetComponent<TheEnemy> ();
			m_theEnemy.pthePlayerShotMe = this;
			m_theEnemy.HitButllet (m_iDamBullet);
		}
	}

	TheEnemy m_theEnemy;
	/// <summary>
	/// Maps m_eLevel to badge sprite index level minus one, so m_spLevel needs seven entries, and
	/// picks the damage constant for the type and level. Every level but Level_1 also plays the
	/// level-up effect, including when called from Start.
	/// </summary>
	public void SetLevelForPlayer()
	{
		switch (m_eLevel) {
		case LEVEL.Level_1:
			
			m_sLevel.sprite = m_spLevel [0];

			switch (m_ePlayerType) {
			case PLAYER_TYPE.Soldier_1:
				 m_iDamBullet = TheGameConfig.DAM_SOLDIER_LEVEL_1;
				break;
			case PLAYER_TYPE.Soldier_2:
				
				m_iDamBullet = TheGameConfig.DAM_SOLDIER_PE_LEVEL_1;
				break;
			case PLAYER_TYPE.Soldier_3:
				
				m_iDamBullet = TheGameConfig.DAM_SOLDIER_QU_LEVEL_1;
				break;
			case PLAYER_TYPE.Canon:
				
				m_iDamBullet = TheGameConfig.DAM_CANON_LEVEL_1;
				break;
			case PLAYER_TYPE.CanonAirplane:
				
				m_iDamBullet = TheGameConfig.DAM_CANON_AIRPLANE_LEVEL_1;
				break;
			case PLAYER_TYPE.Rocket:
				
				m_iDamBullet = TheGameConfig.DAM_ROCKET_LEVEL_1;
				break;

			}

			break;

		case LEVEL.Level_2:
			
			ObjectPolling.Instance.ShowEffLevelUp (m_tranThis.position);
			m_sLevel.sprite = m_spLevel [1];

			switch (m_ePlayerType) {
			case PLAYER_TYPE.Soldier_1:
				
				m_iDamBullet = TheGameConfig.DAM_SOLDIER_LEVEL_2;
				break;
			case PLAYER_TYPE.Soldier_2:

				m_iDamBullet = TheGameConfig.DAM_SOLDIER_PE_LEVEL_2;
				break;
			case PLAYER_TYPE.Soldier_3:

				m_iDamBullet = TheGameConfig.DAM_SOLDIER_QU_LEVEL_2;
				break;
			case PLAYER_TYPE.Canon:

				m_iDamBullet = TheGameConfig.DAM_CANON_LEVEL_2;
				break;
			case PLAYER_TYPE.CanonAirplane:

				m_iDamBullet = TheGameConfig.DAM_CANON_AIRPLANE_LEVEL_2;
				break;
			case PLAYER_TYPE.Rocket:

				m_iDamBullet = TheGameConfig.DAM_ROCKET_LEVEL_2;
				break;

			}

			break;

		case LEVEL.Level_3:
			
			ObjectPolling.Instance.ShowEffLevelUp (m_tranThis.position);
			m_sLevel.sprite = m_spLevel [2];

			switch (m_ePlayerType) {
			case PLAYER_TYPE.Soldier_1:

				m_iDamBullet = TheGameConfig.DAM_SOLDIER_LEVEL_3;
				break;
			case PLAYER_TYPE.Soldier_2:

				m_iDamBullet = TheGameConfig.DAM_SOLDIER_PE_LEVEL_3;
				break;
			case PLAYER_TYPE.Soldier_3:

				m_iDamBullet = TheGameConfig.DAM_SOLDIER_QU_LEVEL_3;
				break;
			case PLAYER_TYPE.Canon:

				m_iDamBullet = TheGameConfig.DAM_CANON_LEVEL_3;
				break;
			case PLAYER_TYPE.CanonAirplane:

				m_iDamBullet = TheGameConfig.DAM_CANON_AIRPLANE_LEVEL_3;
				break;
			case PLAYER_TYPE.Rocket:

				m_iDamBullet = TheGameConfig.DAM_ROCKET_LEVEL_3;
				break;

			}
			break;

		case LEVEL.Level_4:
			
			ObjectPolling.Instance.ShowEffLevelUp (m_tranThis.position);
			m_sLevel.sprite = m_spLevel [3];

			switch (m_ePlayerType) {
			case PLAYER_TYPE.Soldier_1:

				m_iDamBullet = TheGameConfig.DAM_SOLDIER_LEVEL_4;
				break;
			case PLAYER_TYPE.Soldier_2:

				m_iDamBullet = TheGameConfig.DAM_SOLDIER_PE_LEVEL_4;
				break;
			case PLAYER_TYPE.Soldier_3:

				m_iDamBullet = TheGameConfig.DAM_SOLDIER_QU_LEVEL_4;
				break;
			case PLAYER_TYPE.Canon:

				m_iDamBullet = TheGameConfig.DAM_CANON_LEVEL_4;
				break;
			case PLAYER_TYPE.CanonAirplane:

				m_iDamBullet = TheGameConfig.DAM_CANON_AIRPLANE_LEVEL_4;
				break;
			case PLAYER_TYPE.Rocket:

				m_iDamBullet = TheGameConfig.DAM_ROCKET_LEVEL_4;
				break;

			}
			break;

		case LEVEL.Level_5: 
			
			ObjectPolling.Instance.ShowEffLevelUp (m_tranThis.position);
			m_sLevel.sprite = m_spLevel [4];

			switch (m_ePlayerType) {
			case PLAYER_TYPE.Soldier_1:

				m_iDamBullet = TheGameConfig.DAM_SOLDIER_LEVEL_5;
				break;
			case PLAYER_TYPE.Soldier_2:

				m_iDamBullet = TheGameConfig.DAM_SOLDIER_PE_LEVEL_5;
				break;
			case PLAYER_TYPE.Soldier_3:

				m_iDamBullet = TheGameConfig.DAM_SOLDIER_QU_LEVEL_5;
				break;
			case PLAYER_TYPE.Canon:

				m_iDamBullet = TheGameConfig.DAM_CANON_LEVEL_5;
				break;
			case PLAYER_TYPE.CanonAirplane:

				m_iDamBullet = TheGameConfig.DAM_CANON_AIRPLANE_LEVEL_5;
				break;
			case PLAYER_TYPE.Rocket:

				m_iDamBullet = TheGameConfig.DAM_ROCKET_LEVEL_5;
				break;

			}
			break;

		case LEVEL.Level_6:
			
			ObjectPolling.Instance.ShowEffLevelUp (m_tranThis.position);
			m_sLevel.sprite = m_spLevel [5];

			switch (m_ePlayerType) {
			case PLAYER_TYPE.Soldier_1:

				m_iDamBullet = TheGameConfig.DAM_SOLDIER_LEVEL_6;
				break;
			case PLAYER_TYPE.Soldier_2:

				m_iDamBullet = TheGameConfig.DAM_SOLDIER_PE_LEVEL_6;
				break;
			case PLAYER_TYPE.Soldier_3:

				m_iDamBullet = TheGameConfig.DAM_SOLDIER_QU_LEVEL_6;
				break;
			case PLAYER_TYPE.Canon:

				m_iDamBullet = TheGameConfig.DAM_CANON_LEVEL_6;
				break;
			case PLAYER_TYPE.CanonAirplane:

				m_iDamBullet = TheGameConfig.DAM_CANON_AIRPLANE_LEVEL_6;
				break;
			case PLAYER_TYPE.Rocket:

				m_iDamBullet = TheGameConfig.DAM_ROCKET_LEVEL_6;
				break;

			}
			break;

		case LEVEL.Level_7:
			
			ObjectPolling.Instance.ShowEffLevelUp (m_tranThis.position);
			m_sLevel.sprite = m_spLevel [6];

			switch (m_ePlayerType) {
			case PLAYER_TYPE.Soldier_1:

				m_iDamBullet = TheGameConfig.DAM_SOLDIER_LEVEL_7;
				break;
			case PLAYER_TYPE.Soldier_2:

				m_iDamBullet = TheGameConfig.DAM_SOLDIER_PE_LEVEL_7;
				break;
			case PLAYER_TYPE.Soldier_3:

				m_iDamBullet = TheGameConfig.DAM_SOLDIER_QU_LEVEL_7;
				break;
			case PLAYER_TYPE.Canon:

				m_iDamBullet = TheGameConfig.DAM_CANON_LEVEL_7;
				break;
			case PLAYER_TYPE.CanonAirplane:

				m_iDamBullet = TheGameConfig.DAM_CANON_AIRPLANE_LEVEL_7;
				break;
			case PLAYER_TYPE.Rocket:

				m_iDamBullet = TheGameConfig.DAM_ROCKET_LEVEL_7;
				break;

			}
			break;
		}
	}

	/// <summary>
	/// Counts down by frame time only while not ready. At zero or below it sets the flag and
	/// reloads the timer with pTime, dropping any overshoot, so each wait is at least pTime.
	/// </summary>
	void ResetTimeShot(float pTime)
	{
		if (m_bShot == false) {
			m_fTimeResetShot -= Time.deltaTime;
			if (m_fTimeResetShot <= 0) {
				m_bShot = true;
				m_fTimeResetShot = pTime;
			}
		}
	}

	void OnTriggerEnter2D(Collider2D other)
	{		
		// Only the two enemy tags are tracked. An enemy that triggers entry twice is added twice,
		// and each exit removes one copy.
		if (other.tag == "isEnemy" || other.tag == "isEnemy_Airplane") {

			m_arrObjEnemy.Add (other.gameObject);
		}
	}

	void OnTriggerExit2D(Collider2D other)
	{
		// Clearing the target makes the next FindQuaternion choose again from the enemies left in
		// the list.
		if (pEnemy == other.gameObject) {
			pEnemy = null;
		}

		m_arrObjEnemy.Remove (other.gameObject);
	}
}
