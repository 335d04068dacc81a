/*
 * Flies a pooled rocket toward its target at m_fSpeed units per second while the game is Playing,
 * turning to face it. The target's position is copied each frame, so a rocket whose target is gone
 * finishes its trip to the last known spot. On arrival it plays the explosion, damages the enemy
 * if still active, calls ShowFireBullet_Soldier with 4 and deactivates itself for reuse.
 */
using UnityEngine;

public class TheRocket : MonoBehaviour {

	public int m_iDam;
	public Transform m_tranTarget;

	Vector3 m_vTarget;
	public float m_fSpeed = 4;

	public GameObject m_objExplosion;
	Quaternion m_quaGoalDirection;

	public ThePlayer m_PlayerShotMe;

	TheEnemy m_theEnemy;
	Transform m_tranThis;

	void Start()
	{
		m_theEnemy = m_tranTarget.gameObject.GetComponent<TheEnemy>();
		m_tranThis = transform;
	}

	void Update()
	{
		if (TheGameStatus.Instance.m_eGamestatus != TheGameStatus.GAME_STATUS.Playing) {
			return;
		}

		if (m_tranTarget != null) {
			m_vTarget = m_tranTarget.position;
		}

		Move ();
		Rotation (m_vTarget);
	}

	void Move()
	{
		m_tranThis.position = Vector2.MoveTowards (m_tranThis.position, m_vTarget, Time.deltaTime * m_fSpeed);

		if (m_tranThis.position == m_vTarget) {

			TheAudio.Instance_So.Explosion (0.5f);

			m_theEnemy = m_tranTarget != null ? m_tranTarget.GetComponent<TheEnemy> () : null;

			// A dead enemy is only deactivated and keeps its place, so the rocket explodes there
			// without hitting it again.
			if (m_theEnemy != null && m_theEnemy.gameObject.activeInHierarchy) {
				m_theEnemy.HitButllet (m_iDam);
			}

			ObjectPolling.Instance.ShowFireBullet_Soldier (4, m_tranThis.position);
			
			gameObject.SetActive (false);
		}
	}

	Vector3 m_vMoveDirection;
	float pAngle;
	void Rotation(Vector2 pTran)
	{		
		m_vMoveDirection = m_tranThis.position - m_vTarget;
		if (m_vMoveDirection != Vector3.zero) {
			// Aims the same way as the tower: the direction points away from the target, and +90
			// turns the up axis toward it. A target to the right gives 180 + 90 = 270 degrees.
			pAngle = Mathf.Atan2 (m_vMoveDirection.y, m_vMoveDirection.x) * Mathf.Rad2Deg + 90;
			m_quaGoalDirection = Quaternion.AngleAxis (pAngle, Vector3.forward);
		}

		if (m_tranThis.rotation != m_quaGoalDirection) {
			m_tranThis.rotation = Quaternion.Lerp (m_tranThis.rotation, m_quaGoalDirection, Time.deltaTime * 10);
		}
	}
}
