/*
 * Activates its explosion objects one by one, then hides itself, while enemies entering its 2D
 * trigger are destroyed after a random delay.
 */
using UnityEngine;
using System.Collections;


public class Skill_HomeDefense : MonoBehaviour {

	public GameObject[] m_arrExplosion;

	// Runs on every use, since the skill re-activates this object each time.
	void OnEnable () {
		StartCoroutine (Wait ());
	}

	IEnumerator Wait () {
		for (int i = 0; i < m_arrExplosion.Length; i++) {
			// Each step waits 0.2–0.3 s, so four explosions take about 0.8–1.2 s before the final
			// one-second pause.
			yield return new WaitForSeconds (Random.Range(0.2f, 0.3f));
			this.m_arrExplosion [i].SetActive (true);
			if (i == m_arrExplosion.Length - 1) {
				yield return new WaitForSeconds (1f);
				this.gameObject.SetActive (false);
			}
		}
	}


	void OnTriggerEnter2D(Collider2D other) {
		if(other.gameObject.tag == "isEnemy" || other.gameObject.tag == "isEnemy_Airplane"){
			StartCoroutine (IE_Destroy (other.gameObject));
		}
	}

	IEnumerator IE_Destroy (GameObject other) {
		yield return new WaitForSeconds (Random.Range(0.5f, 1f));
		// The tagged object must carry a TheEnemy component.
		other.GetComponent<TheEnemy> ().Explosion ();
		other.SetActive (false);
	}
}
