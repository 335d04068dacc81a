/*
 * Each frame this either spins the object about z by m_fSpeed degrees, or fades its sprite's alpha
 * from 1 to 0 over m_fSetSpeed seconds, then resets the countdown and deactivates the object.
 */
using UnityEngine;

public class ModuleAboutTranform : MonoBehaviour {
	public enum TYLE_TRANFORM{
		Rotation,
		Move,
		Color,
	}
	public TYLE_TRANFORM m_eTyleTranform;
	public float m_fSetSpeed;
	float m_fSpeed;
	Transform m_tranThis;
	SpriteRenderer m_sptThis;

	Color m_cColor = Color.white;
	// Use this for initialization
	void Start () {
		m_fSpeed = m_fSetSpeed;
		// Start caches only the component the chosen mode uses, so changing m_eTyleTranform after
		// Start leaves the needed reference null.
		switch(m_eTyleTranform){
		case TYLE_TRANFORM.Rotation:
			m_tranThis = transform;
			break;
		case TYLE_TRANFORM.Color:
			m_sptThis = GetComponent<SpriteRenderer>();
			break;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(m_eTyleTranform == TYLE_TRANFORM.Rotation){
			m_tranThis.eulerAngles += Vector3.forward * m_fSpeed;
		}
		else if (m_eTyleTranform == TYLE_TRANFORM.Color)
		{
			m_fSpeed -= Time.deltaTime;
			m_cColor.a = m_fSpeed/m_fSetSpeed;
			m_sptThis.color = m_cColor;
			if(m_fSpeed <=0)
			{
				m_fSpeed = m_fSetSpeed;
				gameObject.SetActive(false);
			}
		}
	}
}
