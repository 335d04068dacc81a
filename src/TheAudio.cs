/*
 * Plays music and sound effects from one component class used by two objects, told apart by tag:
 * the "isMusic" object registers as Instance_Mu and the "isSound" object as Instance_So. Both
 * survive scene loads, and each takes its starting mute state from the flags TheCoinAndGem saved.
 * The sound object also owns three child sources whose vehicle loops start and stop according to
 * the size of the matching control list. Every one-shot effect goes through the private
 * PlayOneShot on the object's own source. The win and lose sounds first stop the music object.
 */
using UnityEngine;
using UnityEngine.Audio;
using System.Collections.Generic;

public class TheAudio : MonoBehaviour {
	/// <summary>
	/// Set by the object tagged "isMusic"; Sound_WIN and Sound_LOSE call Stop on it.
	/// </summary>
	public static TheAudio Instance_Mu;
	/// <summary>
	/// Set by the object tagged "isSound"; the vehicle loop methods treat its source's mute flag as
	/// the master sound switch.
	/// </summary>
	public static TheAudio Instance_So;
	/// <summary>
	/// Only the count of these lists is read: a loop starts when its count is exactly 1 and stops
	/// at 0.
	/// </summary>
	public List<bool> m_listControlSoundTank;
	public List<bool> m_listControlAirplane;
	public List<bool> m_listControlSoundCar;
	public AudioSource m_audioSound_Car;
	public AudioSource m_audioSound_Tank;
	public AudioSource m_audioSound_Airplane;
	public AudioClip m_auSoundtrack_Menu;
	public AudioClip [] m_auSoundtrack;
	/// <summary>
	/// Start replaces any inspector value with this object's own AudioSource; the soundtrack
	/// methods and PlayOneShot all play through it.
	/// </summary>
	public AudioSource m_audioSource;
	public AudioClip m_auSoldierShot;
	public AudioClip m_auClick;
	public AudioClip m_auMoveBoard;
	public AudioClip m_auMoveBoardSingle;
	public AudioClip m_auShotRocket;
	public AudioClip m_auShotCanon;
	public AudioClip m_auShotLaser;
	public AudioClip m_auShotAirplane;
	public AudioClip m_auExplosion;
	public AudioClip m_auLostBlood;
	public AudioClip [] m_auSoldierEnemyDie;
	public AudioClip m_auWIN;
	public AudioClip m_auLOSE;
	public AudioClip m_auStar;
	public AudioClip m_auGunMachine;
	public AudioClip m_auUsingPlayer;
	public AudioClip m_auTouchPlayerPos;
	public AudioClip m_auCoin;
	public AudioClip m_auProperties_Sell;
	public AudioClip m_auProperties_LevelUp;
	public AudioClip [] m_arrSoundExplosion;

	public AudioClip m_auAirplaneMove;
	public AudioClip m_auTankMove;
	public AudioClip m_auCarMove;

	public AudioClip m_auSkillFrezze;
	public AudioClip m_auSkillExplosion;
	public AudioClip m_auSkillDefense;
	public AudioClip m_auSkillLevelUp;

	void Start() {
		// Kept across scene loads so the music source, the effect source and their mute state
		// carry over between scenes.
		DontDestroyOnLoad(gameObject);

		m_audioSource = GetComponent <AudioSource>();

		if (this.tag == "isMusic") {
			Instance_Mu = this;	

			// Start runs after every Awake in the scene, so TheCoinAndGem.Instance, set in its
			// Awake, is ready here; a saved 0 means muted and any other value unmuted.
			if (TheCoinAndGem.Instance.m_iOnOffMusic == 0) {
				Instance_Mu.m_audioSource.mute = true;
			} else {
				Instance_Mu.m_audioSource.mute = false;
			}
		}
		
		if (this.tag == "isSound") {
			Instance_So = this;

			m_audioSound_Car   = transform.FindChild("SoundExtral_Car").GetComponent <AudioSource>();
			m_audioSound_Tank  = transform.FindChild("SoundExtral_Tank").GetComponent <AudioSource>();
			m_audioSound_Airplane = transform.FindChild("SoundExtral_Airplane").GetComponent <AudioSource>();

			// The vehicle loops begin muted and stopped, and they only sound once a Play_Sound_*
			// method unmutes them.
			Stop_SoundExtral();

			if (TheCoinAndGem.Instance.m_iOnOffSound == 0) {
				Instance_So.m_audioSource.mute = true;
			} else {
				Instance_So.m_audioSource.mute = false;
			}
		}
	}

	public void Stop_SoundExtral () {
		m_audioSound_Car.mute   = true;
		m_audioSound_Tank.mute  = true;
		m_audioSound_Airplane.mute = true;

		m_audioSound_Car.Stop();
		m_audioSound_Tank.Stop();
		m_audioSound_Airplane.Stop();
	}

	public void Play_Sound_Car () {
		// Checks the sound object's source rather than this one's, so the loop follows the global
		// sound switch.
		if (Instance_So.m_audioSource.mute == true) {
			return;
		}
		// A count of 1 with nothing playing starts the loop, a count of 2 or more leaves it
		// running, and 0 stops it. Example: counts 0, 1, 2, 1 start it once and never restart it,
		// then a count of 0 stops it.
		if (m_listControlSoundCar.Count == 1 && m_audioSound_Car.isPlaying == false && Instance_So.m_audioSource.mute == false) {
			m_audioSound_Car.mute = false;
			m_audioSound_Car.Play();
		} else if (m_listControlSoundCar.Count == 0) {
			m_audioSound_Car.Stop();
		}
	}

	public void Play_Sound_Tank (){
		if (Instance_So.m_audioSource.mute == true) {
			return;
		}
		if (m_listControlSoundTank.Count == 1 && m_audioSound_Tank.isPlaying == false && Instance_So.m_audioSource.mute == false) {
			m_audioSound_Tank.mute = false;
			m_audioSound_Tank.Play();
		} else if (m_listControlSoundTank.Count == 0) {
			m_audioSound_Tank.Stop(); 
		}
	}

	public void Play_Sound_Airplane () {
		if (Instance_So.m_audioSource.mute == true) {
			return;
		}
		if (m_listControlAirplane.Count == 1 && m_audioSound_Airplane.isPlaying == false) {
			m_audioSound_Airplane.mute = false;
			m_audioSound_Airplane.Play();
		} else if (m_listControlAirplane.Count == 0) {
			m_audioSound_Airplane.Stop();
		}
	}

    public bool isMute(){
		return m_audioSource.mute;
	}

    public void PlaySoundMenu () {
		m_audioSource.Stop();
        m_audioSource.clip = this.m_auSoundtrack_Menu;
        m_audioSource.Play();
    }

    public void PlaySoundtrack(){
		if (!m_audioSource) {
			return;
		}

		m_audioSource.Stop();
		// Random.Range with int bounds excludes the upper bound, so with 3 clips the index is 0, 1
		// or 2.
		m_audioSource.clip = this.m_auSoundtrack [Random.Range (0, m_auSoundtrack.Length)];
		m_audioSource.Play ();
	}

	public void Stop() {
		m_audioSource.Stop();
	}

	/// <summary>
	/// A one-shot mixes over whatever clip the source is already playing instead of replacing it,
	/// and muting the source also silences it.
	/// </summary>
	private void PlayOneShot (AudioClip pSound, float pVolume = 1.0f) {
		m_audioSource.PlayOneShot( pSound, pVolume);
	}

	public void Click (float pVolume) {
		PlayOneShot(m_auClick, pVolume);
	}

	public void SoldierShot (float pVolume) {
		PlayOneShot(m_auSoldierShot, pVolume);
	}

	public void SoldierShotLaser (float pVolume) {
		PlayOneShot(m_auShotLaser, pVolume);
	}

	public void SoldierShotMachine (float pVolume) {
		PlayOneShot (m_auGunMachine, pVolume);
	}

	public void ShotRocket (float pVolume) {
		PlayOneShot(m_auShotRocket, pVolume);
	}

	public void ShotCanon (float pVolume) {
		PlayOneShot(m_auShotCanon, pVolume);
	}

	public void ShotAirPlane (float pVolume) {
		PlayOneShot(m_auShotAirplane, pVolume);
	}

	public void Explosion (float pVolume) {
		PlayOneShot(m_auExplosion, pVolume);
	}

	/// <summary>
	/// Defaults to half volume and picks one clip at random, as Sound_Explosion does with its own
	/// array.
	/// </summary>
	public void EnemySoldierdie (float pVolume = 0.5f) {
		PlayOneShot(m_auSoldierEnemyDie[Random.Range(0, m_auSoldierEnemyDie.Length)], pVolume);
	}

	public void HomeLostBlood (float pVolume) {
		PlayOneShot(m_auLostBlood, pVolume);
	}

	public void MoveBoard (float pVolume = 1.0f) {
		PlayOneShot(this.m_auMoveBoard, pVolume);
	}

	public void MoveBoardSingle (float pVolume = 1.0f) {
		PlayOneShot (this.m_auMoveBoardSingle, pVolume);
	}

	public void Sound_Coin (float pVolume = 1.0f) {
		PlayOneShot(this.m_auCoin, pVolume);
	}

	public void Sound_WIN (float pVolume) {
		// Needs the music object to exist; once stopped, the music stays off until a soundtrack
		// method plays it again, so the result clip plays over silence.
		Instance_Mu.Stop();
		PlayOneShot(this.m_auWIN, pVolume);
	}

	public void Sound_LOSE (float pVolume) {
		Instance_Mu.Stop();
		PlayOneShot(this.m_auLOSE, pVolume);
	}

	public void Sound_Star (float pVolume) {
		PlayOneShot(this.m_auStar, pVolume);
	}

	public void Sound_UsingPlayer(float pVolume) {
		PlayOneShot(this.m_auUsingPlayer, pVolume);
	}

	public void Sound_TouchPlayerPos(float pVolume = 1.0f) {
		PlayOneShot(this.m_auTouchPlayerPos, pVolume);
	}

	public void Sound_Explosion (float fVolume = 1.0f) {
		int index = Random.Range(0, m_arrSoundExplosion.Length);
		PlayOneShot(this.m_arrSoundExplosion[index], fVolume);
	}

	public void Sound_Propertier_LevelUp (float pVolume = 1.0f) {
		PlayOneShot (this.m_auProperties_LevelUp, pVolume);
	}

	public void Sound_AirplaneMove ( ) {
		PlayOneShot (this.m_auAirplaneMove, 1.0f);
	}

	public void Sound_TankMove ( ) {
		PlayOneShot (this.m_auTankMove, 1.0f);
	}

	public void Sound_CarMove ( ) {
		PlayOneShot (this.m_auCarMove, 1.0f);
	}

	public void Sound_Propertier_Sell (float pVolume = 1.0f) {
		PlayOneShot (this.m_auProperties_Sell, pVolume);
	}

	public void Sound_SkillFrezze (float pVolume = 1.0f) {
		PlayOneShot (this.m_auSkillFrezze, pVolume);
	}

	public void Sound_SkillExplosion (float pVolume = 1.0f) {
		PlayOneShot (this.m_auSkillExplosion, pVolume);
	}

	public void Sound_SkillDefense (float pVolume = 1.0f) {
		PlayOneShot (this.m_auSkillDefense, pVolume);
	}

	public void Sound_SkillLevelUp (float pVolume = 1.0f) {
		PlayOneShot (this.m_auSkillLevelUp, pVolume);
	}
}
