/*
 * Fades the sprite toward transparent black over m_fTime seconds, then restores the timer and
 * deactivates the object; if it is reactivated, the fade runs again.
 */
using UnityEngine;

public class ExplosionShadow : MonoBehaviour {
	public float m_fTime = 3f;

	public float m_fSetTime;
	GameObject thisGameObject;
	SpriteRenderer m_spriteRenderer;

	// Use this for initialization
	void Start () {
		m_fSetTime = m_fTime;

		m_spriteRenderer = GetComponent<SpriteRenderer>();

		thisGameObject = gameObject;
	}
	
	// Update is called once per frame
	void Update () {
		m_fTime -= Time.deltaTime;
		// With 1.5 of 3 seconds left, the colour becomes (0.5, 0.5, 0.5, 0.5).
		m_spriteRenderer.color = Color.white * m_fTime / m_fSetTime;
		if(m_fTime <= 0)
		{
			m_fTime = m_fSetTime;
			thisGameObject.SetActive(false);
		}
	}
}
