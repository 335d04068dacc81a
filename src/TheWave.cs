using UnityEngine;
using System.Collections.Generic;

public class TheWave : MonoBehaviour {
	public int m_iTotalRoad; // how many road will have enemy
	public List<TheRoad> m_theRoad;

	public void Init()
	{
		m_iTotalRoad = 0;
		// Replaces the list, so roads added before Init are dropped; m_iTotalRoad is kept apart
		// from the list count.
		m_theRoad = new List<TheRoad>();
	}
}
