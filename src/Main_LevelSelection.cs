/*
 * Runs the level-selection screen for the world index in TheIndexLevelManager.INDEX_WORKD. Awake
 * loads that world's star counts and labels from XML, shows the world title and a star total, and
 * puts the camera on the first of two pages. Update turns a horizontal drag into a page flip: it
 * hands the target position to TheCamera, which does the moving, and swaps the highlight between
 * the two dot sprites.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using UnityEngine.UI;

public class Main_LevelSelection : MonoBehaviour {

	public static Main_LevelSelection Instance = null;

	private Vector2 m_vMouseDown;
	private Vector2 m_vMouseUp;
	public Vector3 m_vCam1, m_vCam2;
	public GameObject m_objCamera;

	public Sprite[] m_arrSpiteButtonLevel;
	public List<int> m_ListStart = new List<int>();

	public Text m_txtTotalStar;

	public Text m_txtNameWorldBattle;
	public GameObject m_objDot1, m_objDot2;
    
	public Sprite[] m_arrSpriteDiffcuft;
	public List<int> m_ListLabelDiffcuft = new List<int>();

	public Text m_txtNameWorld, m_txtTotalStart;

	void Awake(){
        
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		m_objDot1.GetComponent<SpriteRenderer>().color = Color.yellow;
		m_objDot2.GetComponent<SpriteRenderer>().color = Color.gray;

		// Other scripts can reach this component through Instance once Awake has run; each load of
		// the scene replaces the reference.
		Instance = this.GetComponent<Main_LevelSelection>();
		m_objCamera.transform.position = m_vCam1;
        TheLoadXmlManager.LoadStarWorldfromXml(m_ListStart, TheIndexLevelManager.INDEX_WORKD);
		TheLoadXmlManager.LoadLabelDiffcuftfromXml(m_ListLabelDiffcuft,TheIndexLevelManager.INDEX_WORKD);

		ResetSize ();
        
		// An index outside 0 to 2 matches no case and leaves the title text as it was.
		switch(TheIndexLevelManager.INDEX_WORKD)
		{
		case 0:
			m_txtNameWorldBattle.text = TheGameConfig.NAME_WORLD_1;
			break;
		case 1:
			m_txtNameWorldBattle.text = TheGameConfig.NAME_WORLD_2;
			break;
		case 2:
			m_txtNameWorldBattle.text = TheGameConfig.NAME_WORLD_3;
			break;
		}
		// The sum comes from m_ListStart while the denominator is the fixed 90; stars [3, 2, 0]
		// show "Current Stars: 5 / 90."
		m_txtTotalStar.text = "Current Stars: " + CurentTotalStart().ToString() + " / " + 90.ToString() + ".";
		TheAudio.Instance_So.Stop_SoundExtral ();
	}

	void Update(){
        
		if(Input.GetMouseButtonDown(0))
		{
			m_vMouseDown = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		}
		if(Input.GetMouseButtonUp(0))
		{
			m_vMouseUp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			float x = m_vMouseUp.x - m_vMouseDown.x;
			// x is the drag in world units, positive for left to right. A flip needs more than 1
			// unit of drag and the camera within 1 unit of the page it leaves, so a drag toward
			// the page already shown, or one made while the camera is far from both pages, does
			// nothing.
			if(x > 1 && Vector2.Distance(m_objCamera.transform.position,m_vCam2) < 1 )
			{
				m_objCamera.GetComponent<TheCamera>().m_vNewPosion = m_vCam1;
				m_objCamera.GetComponent<TheCamera>().m_bMove = true;

				m_objDot1.GetComponent<SpriteRenderer>().color = Color.yellow;
				m_objDot1.transform.localScale = new Vector3(0.25f,0.25f,1);

				m_objDot2.GetComponent<SpriteRenderer>().color = Color.gray;
				m_objDot2.transform.localScale = new Vector3(0.2f,0.2f,1);

				TheAudio.Instance_So.MoveBoardSingle(1);
			}
			if(x < -1 && Vector2.Distance(m_objCamera.transform.position,m_vCam1) < 1 )
			{
				m_objCamera.GetComponent<TheCamera>().m_vNewPosion = m_vCam2;
				m_objCamera.GetComponent<TheCamera>().m_bMove = true;
                
				m_objDot1.GetComponent<SpriteRenderer>().color = Color.gray;
				m_objDot2.GetComponent<SpriteRenderer>().color = Color.yellow;

				m_objDot1.transform.localScale = new Vector3(0.2f,0.2f,1);
				m_objDot2.transform.localScale = new Vector3(0.25f,0.25f,1);

				TheAudio.Instance_So.MoveBoardSingle(1);
			}
		}
    
	}

	private void ResetSize(){
        
		m_txtNameWorld.fontSize = Screen.width/30;
		m_txtTotalStart.fontSize = Screen.width/40;

	}
    
	private int CurentTotalStart(){

		int total = 0;
		for(int i = 0 ; i < m_ListStart.Count ; i++)
		{
			total += m_ListStart[i];
		}
		return total;
	}
  
}
