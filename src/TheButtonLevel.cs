/*
 * A level-select button that, shortly after it starts, reads its star count and difficulty from
 * Main_LevelSelection by its one-based level index, then picks a sprite and decides whether it is
 * unlocked. Releasing the press with under 0.1 world units of horizontal movement on an unlocked
 * button, with no popup showing, plays a click, stores the zero-based index and loads Gameplay.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class TheButtonLevel : MonoBehaviour {

	public int m_iIndexLevel;
	public int m_iStar;
	public int m_iDifficult;
	private Vector2 m_vMouseDown;
	private Vector2 m_vMouseUp;
	public bool m_bUnlockedLevel;
	// Use this for initialization
	void Start () {
		StartCoroutine (Init ());
		
	}

	IEnumerator Init(){
		// The read is put off until after this frame, so every Start of the frame has already run.
		yield return new WaitForSeconds (0.01f);
		m_iStar = Main_LevelSelection.Instance.m_ListStart [this.m_iIndexLevel - 1];
		m_iDifficult = Main_LevelSelection.Instance.m_ListLabelDiffcuft [this.m_iIndexLevel - 1];
		if (m_iStar > 0) {
			this.GetComponent<SpriteRenderer> ().sprite = Main_LevelSelection.Instance.m_arrSpiteButtonLevel [m_iStar];
			if (m_iDifficult > 0) {
				this.transform.FindChild ("Dif").GetComponent<SpriteRenderer> ().sprite = Main_LevelSelection.Instance.m_arrSpriteDiffcuft [m_iDifficult - 1];
			}
			m_bUnlockedLevel = true;
		} else {
			// With no stars, level 1 is always open, and a later level opens only if the previous
			// one has stars: level 5 checks list entry 3.
			if (m_iIndexLevel == 1) {
				this.GetComponent<SpriteRenderer> ().sprite = Main_LevelSelection.Instance.m_arrSpiteButtonLevel [4];
				m_bUnlockedLevel = true;
			} else if (m_iIndexLevel > 1) {
				if(Main_LevelSelection.Instance.m_ListStart [this.m_iIndexLevel - 2]>0){
					this.GetComponent<SpriteRenderer> ().sprite = Main_LevelSelection.Instance.m_arrSpiteButtonLevel [4];
					m_bUnlockedLevel = true;				
				}else{
					this.GetComponent<SpriteRenderer> ().sprite = Main_LevelSelection.Instance.m_arrSpiteButtonLevel [0];
					m_bUnlockedLevel = false;	
				}
			}
		}
	}


	void OnMouseDown () {
		this.m_vMouseDown = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		
	}
	
	void OnMouseUp () {
		this.m_vMouseUp = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		// Only horizontal movement is compared, so a sideways drag of 0.1 units or more is not
		// taken as a tap.
		if (Mathf.Abs (m_vMouseUp.x - m_vMouseDown.x) < 0.1f) {
			if (this.m_bUnlockedLevel == true) {
				if (TheBarTop.Instance.CheckShowingPopup () == false) {
					TheAudio.Instance_So.Click(1);
					TheIndexLevelManager.INDEX_LEVEL = this.m_iIndexLevel - 1;
					SceneManager.LoadScene ("Gameplay");
				}
			}
		
		}
		
	}
}
