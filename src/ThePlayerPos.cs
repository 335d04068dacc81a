/*
 * Build spots below y -3 are deactivated, yet every spot still gets a 2x2 box collider and the
 * build-spot sprite from Main_Gameplay.
 */
using UnityEngine;

public class ThePlayerPos : MonoBehaviour {
	void Start()
	{
		if (transform.position.y < -3) {
			gameObject.SetActive (false);
		}

		gameObject.AddComponent<BoxCollider2D>();
		gameObject.GetComponent<BoxCollider2D>().size = Vector2.one * 2;
		GetComponent<SpriteRenderer>().sprite = Main_Gameplay.Instance.m_pSpriterPointToBuildPlayer;
	}
}
