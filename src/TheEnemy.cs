/*
 * Drives one enemy unit from spawn until it is removed from play. Start copies a shared waypoint
 * route from Main_Gameplay chosen by m_eRoad and loads speed, damage and coin values chosen by
 * m_eEnemyType. Update then waits out a start delay and moves the enemy along the route each
 * frame, scaled by the skill manager's freeze factor. The enemy leaves play when it reaches the
 * last waypoint (DestroyThisEnemy) or when HitButllet takes its health to zero or below (BeKill),
 * and both paths end in SetActive(false). Awake and OnDisable keep Main_Gameplay's per-wave enemy
 * count balanced, and the next wave loads when that count falls to zero.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Enemy that walks a route of waypoints, pays m_iCoin times the coin multiplier when killed, and
/// costs the base m_fDam health if it reaches the end (airplane-tagged enemies cost nothing).
/// </summary>
public class TheEnemy : MonoBehaviour {

	/// <summary>
	/// Current health, reduced by HitButllet; Start copies its starting value into m_iMaxHeart for
	/// the health bar ratio.
	/// </summary>
	public int m_iHeart; 
	private int m_iMaxHeart;
	/// <summary>
	/// Waypoints in travel order; SetRoad appends the shared route for m_eRoad, and Start reads
	/// index 0, so the list must hold at least one point by then.
	/// </summary>
	public List<Transform> m_listRoad;
	public ENEMY_TYPE m_eEnemyType;
	public ROAD m_eRoad;
	public EXTRA m_eExtra;
	/// <summary>
	/// How many Soldier copies BeKill spawns when m_eExtra is BringSoldier.
	/// </summary>
	public int m_iNumBringSoldier = 4;
	
	/// <summary>
	/// Units per second before the freeze factor; Init sets it from TheEnemyConfig, and Start
	/// multiplies it by a random 0.9–1.1 for soldiers.
	/// </summary>
	private float m_fSpeedMovable;
	/// <summary>
	/// Degrees per second for RotateTowards; unlike movement and the start delay, it is not scaled
	/// by the freeze factor.
	/// </summary>
	private float m_fSpeedRotation;

	/// <summary>
	/// Index of the waypoint being walked to; 0 means a fresh enemy, which Start and DelayTimeMove
	/// anchor to the first waypoint, while soldiers spawned in BeKill inherit their carrier's
	/// non-zero value.
	/// </summary>
	private int m_iIndexRoad = 0;
	/// <summary>
	/// Health taken from the base when the route ends, truncated by an int cast; Init overwrites
	/// any value set in the inspector with the TheEnemyConfig value.
	/// </summary>
	public float m_fDam;

	public Transform m_tranBarHeart; 
	public Transform m_tranShadow, m_tranRender;
	/// <summary>
	/// Offset added to the render position to place the shadow on each frame the enemy moves.
	/// </summary>
	public Vector2 m_vShadow;
	/// <summary>
	/// Scale handed to the ground explosion effect: 0.5 for soldiers, zero for airplane types and
	/// one for the rest.
	/// </summary>
	private Vector3 m_vScaleShadow;

	private Vector2 m_vScaleBar = Vector2.one;
	private int m_iCoin;

	/// <summary>
	/// Countdown before the enemy starts moving; DelayTimeMove drains it by deltaTime times the
	/// freeze factor.
	/// </summary>
	public float m_fDelayMove;
	/// <summary>
	/// False while the start delay runs; once set to true it stays true, and Update moves and
	/// rotates the enemy.
	/// </summary>
	private bool m_bMove;


	// SET ANIMATION 
	private Animator m_ani;
	
	/// <summary>
	/// BringSoldier makes BeKill spawn m_iNumBringSoldier soldiers at the point of death.
	/// </summary>
	public enum EXTRA{
		Normal, BringSoldier
	}

	/// <summary>
	/// Chooses the stats and engine-sound list in Init and the death sound in Explosion; Soldier is
	/// added to no sound list.
	/// </summary>
	public enum ENEMY_TYPE{
		AirPlane_1,
		AirPlane_2,
		AirPlane_3,
		AirPlane_4,

		Car_1,
		Car_2,
		Car_3,
		Car_4,

		Soldier,

		Tank_1,
		Tank_2,
		Tank_3,
		Tank_4,
		Tank_5
	}

	/// <summary>
	/// Selects which Main_Gameplay route list SetRoad copies.
	/// </summary>
	public enum ROAD{
		Road_1,
		Road_2,
		Road_3,
		Road_4,
		Road_Air
	}


	// Who is find me 
	public ThePlayer pthePlayerShotMe;

	/// <summary>
	/// The enemy is counted as soon as the object exists, before Start runs, and OnDisable
	/// subtracts it again. Soldiers spawned in BeKill are therefore counted before their carrier is
	/// disabled, so the total cannot reach zero between the carrier and its soldiers.
	/// </summary>
	void Awake () {
		Main_Gameplay.Instance.m_iTotalEnemyOnWave ++;
	}
	
	// Use this for initialization
	void Start () {
		// SetRoad must fill m_listRoad before the first waypoint is read further down.
		SetRoad();
		Init();

		m_iMaxHeart = m_iHeart;

		m_tranThis = transform;

		// Soldiers vary speed and start delay by up to 10% each, which spreads out a spawned
		// group; for example, a delay of 0.5 becomes somewhere from 0.45 to 0.55.
		if(m_eEnemyType == ENEMY_TYPE.Soldier){
			m_ani = m_tranThis.FindChild("Render_Soldier").GetComponent<Animator>();
			m_fSpeedMovable *= Random.Range(0.9f, 1.1f);
			m_fDelayMove *= Random.Range(0.9f,1.1f);
		}

		// Only a fresh enemy aims at the first waypoint; a soldier spawned by BeKill keeps the
		// pNextPoision copied from its carrier.
		if(m_iIndexRoad == 0){
			pNextPoision = m_listRoad[0].position;
		}
	}

	Transform m_tranThis;

	// Update is called once per frame
	void Update () {
		// While the game is not Playing, the animator is frozen and neither movement nor the
		// countdown advances; the animator speed comes back from the freeze factor once the enemy
		// is moving again.
		if(TheGameStatus.Instance.m_eGamestatus != TheGameStatus.GAME_STATUS.Playing){
			if(m_ani && m_ani.speed!=0){ m_ani.speed = 0; }
			return;
		}
			
		DelayTimeMove();

		// Rotation eases toward the goal that Rotation() set when the last waypoint was reached;
		// before the first waypoint is reached, that goal is identity.
		if(m_bMove){
			Movable();
			
			// ROATION This Enemy
			m_tranRender.rotation = Quaternion.RotateTowards(m_tranRender.rotation, m_quaGoalDirection, Time.deltaTime * m_fSpeedRotation);
			
			// The shadow follows the render at a fixed 2D offset.
			if(m_tranShadow!=null){ m_tranShadow.position = (Vector2)m_tranRender.position + m_vShadow;}
			if(m_ani){ m_ani.speed = TheSkillManager.Instance.m_fHeSo_Freeze; }
		} 
	}

	/// <summary>
	/// Counts the delay down and starts movement once, on the frame the delay is used up. A fresh
	/// enemy is snapped onto the first waypoint at that moment, so its spawn position does not
	/// matter, and with a freeze factor of 0 the countdown stalls.
	/// </summary>
	void DelayTimeMove(){
		if(m_bMove) return;
		if(m_fDelayMove > 0){
			m_fDelayMove -= Time.deltaTime * TheSkillManager.Instance.m_fHeSo_Freeze;
			return;
		}
		else{
			if(!m_bMove){
				m_bMove = true;
				if(m_iIndexRoad == 0){ m_tranThis.position = m_listRoad[0].position; }
			}
		}
	}

	/// <summary>
	/// Appends rather than replaces, copying Transform references, so the waypoints stay shared
	/// with Main_Gameplay's list.
	/// </summary>
	void SetRoad(){
		switch(m_eRoad){
			case ROAD.Road_1:
			for (int i=0;i<Main_Gameplay.Instance.m_listRoad_1.Count; i++)
			{
				m_listRoad.Add(Main_Gameplay.Instance.m_listRoad_1[i]);
			}
			break;
			
			case ROAD.Road_2:
			for (int i=0;i<Main_Gameplay.Instance.m_listRoad_2.Count; i++)
			{
				m_listRoad.Add(Main_Gameplay.Instance.m_listRoad_2[i]);
			}
			break;
			
			case ROAD.Road_3:
			for (int i=0;i<Main_Gameplay.Instance.m_listRoad_3.Count; i++)
			{
				m_listRoad.Add(Main_Gameplay.Instance.m_listRoad_3[i]);
			}
			break;
			
			case ROAD.Road_4:
			for (int i=0;i<Main_Gameplay.Instance.m_listRoad_4.Count; i++)
			{
				m_listRoad.Add(Main_Gameplay.Instance.m_listRoad_4[i]);
			}
			break;
			
			case ROAD.Road_Air:
			for (int i=0;i<Main_Gameplay.Instance.m_listRoad_AirPlane.Count; i++)
			{
				m_listRoad.Add(Main_Gameplay.Instance.m_listRoad_AirPlane[i]);
			}
			break;
		}
	}

	
	/// <summary>
	/// Loads per-type stats from TheEnemyConfig. Each vehicle case also adds one true to its
	/// engine-sound list, which OnDisable removes again, and then calls the matching TheAudio play
	/// method.
	/// </summary>
	void Init(){
		switch (m_eEnemyType){
			case ENEMY_TYPE.Soldier:
			m_fSpeedMovable = TheEnemyConfig.SPEED_MOVABLE_OF_SOLIDER;
			m_fSpeedRotation = TheEnemyConfig.SPEED_ROTATION_OF_SOLIDER;
			m_fDam = TheEnemyConfig.DAM_OF_SOLIDER;
			m_iCoin = TheEnemyConfig.PRICE_ENEMY_OF_SOLIDER;
			m_vScaleShadow = Vector3.one * 0.5f;
			break;
			
			case ENEMY_TYPE.Tank_1:
			TheAudio.Instance_So.m_listControlSoundTank.Add (true); 
			TheAudio.Instance_So.Play_Sound_Tank ();
			m_fSpeedMovable = TheEnemyConfig.SPEED_MOVABLE_OF_TANK_1;
			m_fSpeedRotation = TheEnemyConfig.SPEED_ROTATION_OF_TANK_1;
			m_fDam = TheEnemyConfig.DAM_OF_TANK_1;
			m_iCoin = TheEnemyConfig.PRICE_ENEMY_OF_TANK_1;
			m_vScaleShadow = Vector3.one;
			break;

			case ENEMY_TYPE.Tank_2:
			TheAudio.Instance_So.m_listControlSoundTank.Add(true);
			TheAudio.Instance_So.Play_Sound_Tank();
			m_fSpeedMovable = TheEnemyConfig.SPEED_MOVABLE_OF_TANK_2;
			m_fSpeedRotation = TheEnemyConfig.SPEED_ROTATION_OF_TANK_2;
			m_fDam = TheEnemyConfig.DAM_OF_TANK_2;
			m_iCoin = TheEnemyConfig.PRICE_ENEMY_OF_TANK_2;
			m_vScaleShadow = Vector3.one;
			break;
			
			case ENEMY_TYPE.Tank_3:
			TheAudio.Instance_So.m_listControlSoundTank.Add (true); 
			TheAudio.Instance_So.Play_Sound_Tank ();
			m_fSpeedMovable = TheEnemyConfig.SPEED_MOVABLE_OF_TANK_3;
			m_fSpeedRotation = TheEnemyConfig.SPEED_ROTATION_OF_TANK_3;
			m_fDam = TheEnemyConfig.DAM_OF_TANK_3;
			m_iCoin = TheEnemyConfig.PRICE_ENEMY_OF_TANK_3;
			m_vScaleShadow = Vector3.one;
			break;
			
			case ENEMY_TYPE.Tank_4:
			TheAudio.Instance_So.m_listControlSoundTank.Add (true); 
			TheAudio.Instance_So.Play_Sound_Tank ();
			m_fSpeedMovable = TheEnemyConfig.SPEED_MOVABLE_OF_TANK_4;
			m_fSpeedRotation = TheEnemyConfig.SPEED_ROTATION_OF_TANK_4;
			m_fDam = TheEnemyConfig.DAM_OF_TANK_4;
			m_iCoin = TheEnemyConfig.PRICE_ENEMY_OF_TANK_4;
			m_vScaleShadow = Vector3.one;
			break;


			case ENEMY_TYPE.Tank_5:
			TheAudio.Instance_So.m_listControlSoundTank.Add (true); 
			TheAudio.Instance_So.Play_Sound_Tank ();
			m_fSpeedMovable = TheEnemyConfig.SPEED_MOVABLE_OF_TANK_5;
			m_fSpeedRotation = TheEnemyConfig.SPEED_ROTATION_OF_TANK_5;
			m_fDam = TheEnemyConfig.DAM_OF_TANK_5;
			m_iCoin = TheEnemyConfig.PRICE_ENEMY_OF_TANK_5;
			m_vScaleShadow = Vector3.one;
			break;

			case ENEMY_TYPE.AirPlane_1:
			TheAudio.Instance_So.m_listControlAirplane.Add (true); 
			TheAudio.Instance_So.Play_Sound_Airplane ();
			m_fSpeedMovable = TheEnemyConfig.SPEED_MOVABLE_OF_AIRPLANE_1;
			m_fSpeedRotation = TheEnemyConfig.SPEED_ROTATION_OF_AIRPLANE_1;
			m_fDam = TheEnemyConfig.DAM_OF_AIRPLANE_1;
			m_iCoin = TheEnemyConfig.PRICE_ENEMY_OF_AIRPLANE_1;
			m_vScaleShadow = Vector3.zero;
			break;
			
			case ENEMY_TYPE.AirPlane_2:
			TheAudio.Instance_So.m_listControlAirplane.Add (true); 
			TheAudio.Instance_So.Play_Sound_Airplane ();
			m_fSpeedMovable = TheEnemyConfig.SPEED_MOVABLE_OF_AIRPLANE_2;
			m_fSpeedRotation = TheEnemyConfig.SPEED_ROTATION_OF_AIRPLANE_2;
			m_fDam = TheEnemyConfig.DAM_OF_AIRPLANE_2;
			m_iCoin = TheEnemyConfig.PRICE_ENEMY_OF_AIRPLANE_2;
			m_vScaleShadow = Vector3.zero;
			break;
			
			case ENEMY_TYPE.AirPlane_3:
			TheAudio.Instance_So.m_listControlAirplane.Add (true); 
			TheAudio.Instance_So.Play_Sound_Airplane ();
			m_fSpeedMovable = TheEnemyConfig.SPEED_MOVABLE_OF_AIRPLANE_3;
			m_fSpeedRotation = TheEnemyConfig.SPEED_ROTATION_OF_AIRPLANE_3;
			m_fDam = TheEnemyConfig.DAM_OF_AIRPLANE_3;
			m_iCoin = TheEnemyConfig.PRICE_ENEMY_OF_AIRPLANE_3;
			m_vScaleShadow = Vector3.zero;
			break;
			
			case ENEMY_TYPE.AirPlane_4:
			TheAudio.Instance_So.m_listControlAirplane.Add (true); 
			TheAudio.Instance_So.Play_Sound_Airplane ();
			m_fSpeedMovable = TheEnemyConfig.SPEED_MOVABLE_OF_AIRPLANE_4;
			m_fSpeedRotation = TheEnemyConfig.SPEED_ROTATION_OF_AIRPLANE_4;
			m_fDam = TheEnemyConfig.DAM_OF_AIRPLANE_4;
			m_iCoin = TheEnemyConfig.PRICE_ENEMY_OF_AIRPLANE_4;
			m_vScaleShadow = Vector3.zero;
			break;

			case ENEMY_TYPE.Car_1:
			TheAudio.Instance_So.m_listControlSoundCar.Add (true); 
			TheAudio.Instance_So.Play_Sound_Car ();
			m_fSpeedMovable = TheEnemyConfig.SPEED_MOVABLE_OF_CAR_1;
			m_fSpeedRotation = TheEnemyConfig.SPEED_ROTATION_OF_CAR_1;
			m_fDam = TheEnemyConfig.DAM_OF_CAR_1;
			m_iCoin = TheEnemyConfig.PRICE_ENEMY_OF_CAR_1;
			m_vScaleShadow = Vector3.one;
			break;

			case ENEMY_TYPE.Car_2:
			TheAudio.Instance_So.m_listControlSoundCar.Add (true); 
			TheAudio.Instance_So.Play_Sound_Car ();
			m_fSpeedMovable = TheEnemyConfig.SPEED_MOVABLE_OF_CAR_2;
			m_fSpeedRotation = TheEnemyConfig.SPEED_ROTATION_OF_CAR_2;
			m_fDam = TheEnemyConfig.DAM_OF_CAR_2;
			m_iCoin = TheEnemyConfig.PRICE_ENEMY_OF_CAR_2;
			m_vScaleShadow = Vector3.one;
			break;

			case ENEMY_TYPE.Car_3:
			TheAudio.Instance_So.m_listControlSoundCar.Add (true); 
			TheAudio.Instance_So.Play_Sound_Car ();
			m_fSpeedMovable = TheEnemyConfig.SPEED_MOVABLE_OF_CAR_3;
			m_fSpeedRotation = TheEnemyConfig.SPEED_ROTATION_OF_CAR_3;
			m_fDam = TheEnemyConfig.DAM_OF_CAR_3;
			m_iCoin = TheEnemyConfig.PRICE_ENEMY_OF_CAR_3;
			m_vScaleShadow = Vector3.one;
			break;

			case ENEMY_TYPE.Car_4:
			TheAudio.Instance_So.m_listControlSoundCar.Add (true); 
			TheAudio.Instance_So.Play_Sound_Car ();
			m_fSpeedMovable = TheEnemyConfig.SPEED_MOVABLE_OF_CAR_4;
			m_fSpeedRotation = TheEnemyConfig.SPEED_ROTATION_OF_CAR_4;
			m_fDam = TheEnemyConfig.DAM_OF_CAR_4;
			m_iCoin = TheEnemyConfig.PRICE_ENEMY_OF_CAR_4;
			m_vScaleShadow = Vector3.one;
			break;
		}
	}
	

	/// <summary>
	/// Point currently being walked to; it is public so BeKill can hand it to spawned soldiers.
	/// </summary>
	public Vector2 pNextPoision;

	/// <summary>
	/// Steps toward pNextPoision by speed × deltaTime × freeze factor, and MoveTowards lands
	/// exactly on the target once a step covers the remaining distance. For example, speed 2 with
	/// deltaTime 0.02 and factor 1 moves 0.04 units per frame.
	/// </summary>
	void Movable(){
		m_tranThis.position = Vector2.MoveTowards(m_tranThis.position, pNextPoision, (Time.deltaTime * m_fSpeedMovable) * TheSkillManager.Instance.m_fHeSo_Freeze);
		if((Vector2)m_tranThis.position == pNextPoision){
			// Advances while a later waypoint exists; at index Count-1 the route is finished and
			// the enemy is removed.
			if(m_iIndexRoad < m_listRoad.Count - 1){
				m_iIndexRoad ++;
				
				// Soldiers aim at a point up to 0.1 units off each waypoint on each axis.
				if(m_eEnemyType == ENEMY_TYPE.Soldier){
					pNextPoision = new Vector2(m_listRoad[m_iIndexRoad].position.x + Random.Range(-0.1f,0.1f), m_listRoad[m_iIndexRoad].position.y + Random.Range(-0.1f, 0.1f));
				}
				else{
					pNextPoision = m_listRoad[m_iIndexRoad].position;
				}
				Rotation(pNextPoision);
			}
			else{
				DestroyThisEnemy();
			}
		}
	}
	
	Vector2 p_vMoveDirection;
	float p_fAngle;
	Quaternion m_quaGoalDirection = Quaternion.identity;
	
	/// <summary>
	/// Builds the goal rotation for facing pTran: the vector runs from the target back to the
	/// enemy, and adding 90° makes an upward heading 0°. For example, a target straight above gives
	/// (0,-1), atan2 = -90 and angle 0; a target to the right gives (-1,0), atan2 = 180 and angle
	/// 270. A zero vector keeps the previous goal.
	/// </summary>
	void Rotation(Vector2 pTran)
	{
		p_vMoveDirection = (Vector2)m_tranThis.position - pTran;
		if(p_vMoveDirection != Vector2.zero){
			// calculate the 2D angle using atan2 in radians
			p_fAngle = Mathf.Atan2( p_vMoveDirection.y, p_vMoveDirection.x )*Mathf.Rad2Deg + 90;
			m_quaGoalDirection = Quaternion.AngleAxis( p_fAngle, Vector3.forward ); 
		}
	}

	/// <summary>
	/// Takes (int)m_fDam from base health, so 2.7 costs 2, clamps health at 0 and switches to
	/// Losing when it runs out, then updates the health text and counts a miss. Deactivation then
	/// runs OnDisable.
	/// </summary>
	void DestroyThisEnemy(){
		if(gameObject.tag != "isEnemy_Airplane"){
			Main_Gameplay.Instance.m_iCurrentHeart -= (int)m_fDam;
			ObjectPolling.Instance.ShowTextBlood((int)m_fDam);
			
			if(Main_Gameplay.Instance.m_iCurrentHeart <= 0){
				Main_Gameplay.Instance.m_iCurrentHeart = 0;
				TheGameStatus.Instance.m_eGamestatus = TheGameStatus.GAME_STATUS.Losing;
				TheGameStatus.Instance.SetGameStatus();
			}

			TheAudio.Instance_So.HomeLostBlood(0.8f);
			Main_Gameplay.Instance.m_txtCurrentHeart.text = Main_Gameplay.Instance.m_iCurrentHeart.ToString();
			Main_Gameplay.Instance.m_iMiss ++;
		}
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Spawns any carried soldiers, pays m_iCoin × m_iHesoCoin (e.g. 10 × 2 = 20), plays the
	/// effects and counts the kill. Deactivation comes last and triggers OnDisable.
	/// </summary>
	void BeKill(){
		if(m_eExtra == EXTRA.BringSoldier){
			for (int i=0; i<m_iNumBringSoldier;i++)
			{
				GameObject gameObj = GameObject.Instantiate(Main_Gameplay.Instance.m_objSoldier, transform.position, Quaternion.identity);
				TheEnemy theEnemy = gameObj.GetComponent<TheEnemy>();
				// Each soldier continues the carrier's route from its current index and target.
				// Start on the copy runs later, so these values are already set before SetRoad and
				// the index-0 check, and four soldiers get delays 0, 0.5, 1.0 and 1.5 before Start
				// jitters each one by ±10%.
				theEnemy.m_iIndexRoad = m_iIndexRoad;
				theEnemy.pNextPoision = pNextPoision;
				theEnemy.m_eRoad = m_eRoad;
				theEnemy.m_fDelayMove = i * 0.5f;
				gameObj.transform.eulerAngles = m_tranThis.eulerAngles;
			}
		}	

		Main_Gameplay.Instance.AddCoinAndShowOutText(m_iCoin * TheSkillManager.Instance.m_iHesoCoin);
		Explosion ();
		Main_Gameplay.Instance.m_iKilled ++;
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Plays the soldier or vehicle death sound. Airplane-tagged objects get the airplane
	/// explosion; every other object gets the ground explosion scaled by m_vScaleShadow.
	/// </summary>
	public void Explosion()
	{
		if (m_eEnemyType == ENEMY_TYPE.Soldier) 
		{
			TheAudio.Instance_So.EnemySoldierdie(1f);
		} 
		else 
		{
			TheAudio.Instance_So.Sound_Explosion(1f);
		}

		if(gameObject.tag == "isEnemy_Airplane"){
			ObjectPolling.Instance.ShowExplosionAirplane(m_tranThis.position);
		}else{
			ObjectPolling.Instance.ShowShadowExplosion(m_tranThis.position, m_vScaleShadow);

		}
	}
	
	/// <summary>
	/// On a hit that leaves health above 0, the bar's first child is scaled on x to the remaining
	/// fraction; for example, 30 of 120 gives 0.25, and 1f forces float division.
	/// </summary>
	public void HitButllet(int pDam){
		m_iHeart -= pDam;
		// A hit that leaves 0 health or less kills.
		if(m_iHeart <= 0){
			BeKill();
		}else{
			m_vScaleBar.x = 1f * m_iHeart / m_iMaxHeart;
			m_tranBarHeart.GetChild(0).localScale = m_vScaleBar;
		}
	}

	/// <summary>
	/// Set on application quit so OnDisable skips wave and sound bookkeeping while objects shut
	/// down.
	/// </summary>
	bool m_bApplicationQuitting = false;

	 /// <summary>
	 /// Runs after both SetActive(false) paths. It undoes Awake's count and loads the next wave
	 /// when the count reaches 0, then releases this enemy's engine-sound entry.
	 /// </summary>
	 void OnDisable(){
		if (m_bApplicationQuitting) { return; }
		if(!Main_Gameplay.Instance){ return; }

		Main_Gameplay.Instance.m_iTotalEnemyOnWave --;
		if(Main_Gameplay.Instance.m_iTotalEnemyOnWave == 0){ Main_Gameplay.Instance.LoadWave(); }


		switch (m_eEnemyType){
			case ENEMY_TYPE.Tank_1:
			// List.Remove drops only the first matching entry, so each disabled vehicle cancels
			// exactly one Add from Init before the play method is called again.
			TheAudio.Instance_So.m_listControlSoundTank.Remove (true); 
			TheAudio.Instance_So.Play_Sound_Tank();
			break;

			case ENEMY_TYPE.Tank_2:
			TheAudio.Instance_So.m_listControlSoundTank.Remove (true); 
			TheAudio.Instance_So.Play_Sound_Tank();
			break;
			
			case ENEMY_TYPE.Tank_3:
			TheAudio.Instance_So.m_listControlSoundTank.Remove (true); 
			TheAudio.Instance_So.Play_Sound_Tank();
			break;
			
			case ENEMY_TYPE.Tank_4:
			TheAudio.Instance_So.m_listControlSoundTank.Remove (true); 
			TheAudio.Instance_So.Play_Sound_Tank();
			break;

			case ENEMY_TYPE.Tank_5:
			TheAudio.Instance_So.m_listControlSoundTank.Remove (true); 
			TheAudio.Instance_So.Play_Sound_Tank();
			break;
			
			case ENEMY_TYPE.AirPlane_1:
			TheAudio.Instance_So.m_listControlAirplane.Remove (true); 
			TheAudio.Instance_So.Play_Sound_Airplane();
			break;
			
			case ENEMY_TYPE.AirPlane_2:
			TheAudio.Instance_So.m_listControlAirplane.Remove (true); 
			TheAudio.Instance_So.Play_Sound_Airplane();
			break;
			
			case ENEMY_TYPE.AirPlane_3:
			TheAudio.Instance_So.m_listControlAirplane.Remove (true); 
			TheAudio.Instance_So.Play_Sound_Airplane();
			break;
			
			case ENEMY_TYPE.AirPlane_4:
			TheAudio.Instance_So.m_listControlAirplane.Remove (true); 
			TheAudio.Instance_So.Play_Sound_Airplane();
			break;

			case ENEMY_TYPE.Car_1:
			TheAudio.Instance_So.m_listControlSoundCar.Remove (true); 
			TheAudio.Instance_So.Play_Sound_Car();
			break;

			case ENEMY_TYPE.Car_2:
			TheAudio.Instance_So.m_listControlSoundCar.Remove (true); 
			TheAudio.Instance_So.Play_Sound_Car();
			break;

			case ENEMY_TYPE.Car_3:
			TheAudio.Instance_So.m_listControlSoundCar.Remove (true); 
			TheAudio.Instance_So.Play_Sound_Car();
			break;

			case ENEMY_TYPE.Car_4:
			TheAudio.Instance_So.m_listControlSoundCar.Remove (true); 
			TheAudio.Instance_So.Play_Sound_Car();
			break;
		}
	}

	void OnApplicationQuit() {
		m_bApplicationQuitting = true;
	}
}
