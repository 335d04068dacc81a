/*
 * Eases toward m_vNewPosion each frame while m_bMove is set, snapping and clearing the flag once
 * the x gap falls below 0.001.
 */
using UnityEngine;

public class TheCamera : MonoBehaviour {

	public Vector3 m_vNewPosion;
	public bool m_bMove;

	void Start(){
	}

	void Update(){
		if(m_bMove)
		{
			transform.position = Vector3.Lerp(transform.position,m_vNewPosion,Time.deltaTime*10);
			if(Mathf.Abs(transform.position.x - m_vNewPosion.x) < 0.001f)
			{
				transform.position = m_vNewPosion;
				m_bMove = false;
			}
		}
	}
}
