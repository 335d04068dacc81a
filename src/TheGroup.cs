/*
 * Numbers the child level buttons on start: child i gets level i+1+(m_iIndexGroup-1)*15 and shows
 * it in its TextMesh, so group 2's first child is level 16.
 */
using UnityEngine;

public class TheGroup : MonoBehaviour {

    public int m_iIndexGroup = 0;

	void Start(){
		Init ();
	}

	private void Init(){

		for(int i = 0 ; i < transform.childCount ; i++)
		{
			transform.GetChild(i).GetComponent<TheButtonLevel>().m_iIndexLevel =i+1 + (m_iIndexGroup-1)*15;
			transform.GetChild(i).GetComponentInChildren<TextMesh>().text = transform.GetChild(i).GetComponent<TheButtonLevel>().m_iIndexLevel.ToString();
		}
	}
}
