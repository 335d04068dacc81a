/*
 * Holds the current world, level and wave list; Awake copies the indices from
 * TheIndexLevelManager, and LoadLevel empties the wave list before passing this object to the XML
 * loader.
 */
using UnityEngine;
using System.Collections.Generic;

public class TheLevel : MonoBehaviour {
	public static TheLevel Instance;

	public int m_iLevel;
	public int m_iWorld;
	public int m_iNumOfWaveOnThisLevel;

	public List<TheWave> m_listTheWave;
	
	void Awake () {
		Instance = GetComponent<TheLevel>();
		m_iWorld = TheIndexLevelManager.INDEX_WORKD;
		m_iLevel = TheIndexLevelManager.INDEX_LEVEL;
	}

	public void Init()
	{
		m_listTheWave = new List<TheWave>();
	}

	public void LoadLevel()
	{
		Init();

		TheLoadXmlManager.LoadDataLevelfromXml(this);
	}

	
}
