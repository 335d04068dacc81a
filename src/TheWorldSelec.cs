/*
 * Drives one world tile on the world-selection screen. Awake loads the star list for m_iIndex from
 * XML and shows its sum over a fixed 90. Start decides whether the tile is unlocked, sets the
 * title and, when unlocked, turns the image white and hides the lock. WorldSelection, the click
 * handler, stores the index and loads the level-selection scene only when unlocked. Tiles read
 * each other's m_ListStart in Start, which relies on every tile having filled its list in Awake
 * first.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class TheWorldSelec : MonoBehaviour {

	public int 		m_iIndex;
	public bool 	m_bUnlock;

	public GameObject m_objLock	;

	private int 	m_iTotalStar;

	public Sprite m_spWorld1, m_spWorld2, m_spWorld3;

	public Text m_txtNameWorld, m_txtTotalStart;

	public List<int> m_ListStart = new List<int>();

	void Awake(){

		TheLoadXmlManager.LoadStarWorldfromXml(m_ListStart,m_iIndex);
		ResetSize ();
		m_iTotalStar = CurentTotalStart();
		m_txtTotalStart.text = m_iTotalStar.ToString() + " / " + 90.ToString();
    
	}

	void Start(){

		if(m_iIndex == 0)
		{
			m_bUnlock = true;
		}
		else
		{
			// Unlocking for later tiles is keyed on the GameObject name and reads a star entry
			// from another tile's list; any count above 0 unlocks.
			switch(this.name)
			{
                    
			case "Image_World_2":
                
				if(GameObject.Find("Image_World_1").GetComponent<TheWorldSelec>().m_ListStart[GameObject.Find("Image_World_1").GetComponent<TheWorldSelec>().m_ListStart.Count - 1  ] > 0)
				{
					m_bUnlock = true;
				}
				break;
                    
			case "Image_World_3":
                
				if(GameObject.Find("Image_World_2").GetComponent<TheWorldSelec>().m_ListStart[GameObject.Find("Image_World_1").GetComponent<TheWorldSelec>().m_ListStart.Count - 1] > 0)
				{
					m_bUnlock = true;                     
				}
				break;
			}
		}
        
		switch(m_iIndex)
		{
		case 0:
			m_txtNameWorld.text = TheGameConfig.NAME_WORLD_1;
			break;
		case 1:
			m_txtNameWorld.text = TheGameConfig.NAME_WORLD_2;
			break;
		case 2:
			m_txtNameWorld.text = TheGameConfig.NAME_WORLD_3;
			break;
		}

		if(m_bUnlock)
		{
			this.GetComponent<Image>().color = Color.white;
			m_objLock.SetActive(false);
		}

	}
    
	public void WorldSelection(){
        
		if(m_bUnlock)
		{
			TheAudio.Instance_So.Click(1);
			TheIndexLevelManager.INDEX_WORKD = m_iIndex;
			SceneManager.LoadScene("LevelSelection");
		}
		else {
			TheAudio.Instance_So.Click(1);
		}
        
	}

	private void ResetSize(){

		m_txtNameWorld.fontSize = Screen.width/30;
		m_txtTotalStart.fontSize = Screen.width/35;

	}

	public int CurentTotalStart(){
        
		int total = 0;
		for(int i = 0 ; i < m_ListStart.Count ; i++)
		{
			total += m_ListStart[i];
		}
		return total;
	}
}
