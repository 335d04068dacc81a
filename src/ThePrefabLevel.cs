/*
 * Sets up a level when it starts. Coins equal the wave count times COIN_PER_WAVE and are added
 * through Main_Gameplay, which also receives this component and the "1 / N" wave text. It then
 * loads the enemy prefabs whose flags are on, plans how many roads each wave uses, and dresses the
 * scene with the indexed background, a random land sprite and, sometimes, a hidden sky.
 */
using UnityEngine;
using System.Collections.Generic;

public class ThePrefabLevel : MonoBehaviour {

	ThePrefabLevel m_thePrefabLevel;
	SpriteRenderer m_spriteRenderer;
	Transform m_tranThis;
	/// <summary>
	/// Only a default: Start replaces it, so 4 waves give 4 * COIN_PER_WAVE.
	/// </summary>
	int m_iCurrentCoin = 40;// default

	public int m_iNumOfRoad = 1;
	public int m_iNumOfWave = 4;
	public int[] m_arrNumOfRoadOnWave;
	public bool[] m_arrRoadFullCheck;

	public bool m_bSoldier;

	public bool m_bAirplane_1;
	public bool m_bAirplane_2;
	public bool m_bAirplane_3;
	public bool m_bAirplane_4;

	public bool m_bCar_1;
	public bool m_bCar_2;
	public bool m_bCar_3;
	public bool m_bCar_4;

	public bool m_bTank_1;
	public bool m_bTank_2;
	public bool m_bTank_3;
	public bool m_bTank_4;
	public bool m_bTank_5;

	/// <summary>
	/// Filled by Unit in a fixed order: soldier, airplanes, cars, then tanks; flags that are off
	/// add nothing.
	/// </summary>
	public List<GameObject> m_listEnemyOnThisLevel = new List<GameObject>();

	public int m_iBackgroundIndex = 1;

	void Start()
	{
		m_iCurrentCoin = m_iNumOfWave * TheGameConfig.COIN_PER_WAVE;

		m_thePrefabLevel = GetComponent<ThePrefabLevel> ();
		m_tranThis = GetComponent<Transform> ();

		Main_Gameplay.Instance.m_thePrefabLevel = m_thePrefabLevel;
		Main_Gameplay.Instance.AddCoinAndShowOutText (m_iCurrentCoin);

		Main_Gameplay.Instance.m_txtWave.text = "1 / " + m_iNumOfWave;

		Unit ();
		ConfigWave ();

		m_spriteRenderer = transform.FindChild ("Background").GetComponent<SpriteRenderer> ();
		m_spriteRenderer.sprite = Resources.Load<Sprite> ("BG/" + m_iBackgroundIndex.ToString ());
		m_spriteRenderer.color = Color.white;

		GameObject land = GameObject.Find ("Land");
		// The integer Random.Range excludes its upper bound, so only Land_1 to Land_5 are used.
		land.GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("BG/Land_" + Random.Range (1, 6));

		// Values 6 to 9 hide the sky, four chances in ten.
		int rangeNum_Sky = Random.Range (0, 10);
		if (rangeNum_Sky > 5) {
			GameObject.Find ("Sky").SetActive (false);
		}

		// The Home child is optional; its scale is set only when it exists.
		if (m_tranThis.FindChild ("Home")) {
			m_tranThis.FindChild ("Home").transform.localScale = Vector3.one;	
		}
	}

	void Unit()
	{		
		if (m_bSoldier) {
			m_listEnemyOnThisLevel.Add (Resources.Load<GameObject> ("Prefabs/Em/Soldier"));
		}
		if (m_bAirplane_1) {
			m_listEnemyOnThisLevel.Add (Resources.Load<GameObject> ("Prefabs/Em/Airplane_1"));
		}
		if (m_bAirplane_2) {
			m_listEnemyOnThisLevel.Add (Resources.Load<GameObject> ("Prefabs/Em/Airplane_2"));
		}
		if (m_bAirplane_3) {
			m_listEnemyOnThisLevel.Add (Resources.Load<GameObject> ("Prefabs/Em/Airplane_3"));
		}
		if (m_bAirplane_4) {
			m_listEnemyOnThisLevel.Add (Resources.Load<GameObject> ("Prefabs/Em/Airplane_4"));
		}

		if (m_bCar_1) {
			m_listEnemyOnThisLevel.Add (Resources.Load<GameObject> ("Prefabs/Em/Car_1"));
		}
		if (m_bCar_2) {
			m_listEnemyOnThisLevel.Add (Resources.Load<GameObject> ("Prefabs/Em/Car_2"));
		}
		if (m_bCar_3) {
			m_listEnemyOnThisLevel.Add (Resources.Load<GameObject> ("Prefabs/Em/Car_3"));
		}
		if (m_bCar_4) {
			m_listEnemyOnThisLevel.Add (Resources.Load<GameObject> ("Prefabs/Em/Car_4"));
		}

		if (m_bTank_1) {
			m_listEnemyOnThisLevel.Add (Resources.Load<GameObject> ("Prefabs/Em/Tank_1"));
		}
		if (m_bTank_2) {
			m_listEnemyOnThisLevel.Add (Resources.Load<GameObject> ("Prefabs/Em/Tank_2"));
		}
		if (m_bTank_3) {
			m_listEnemyOnThisLevel.Add (Resources.Load<GameObject> ("Prefabs/Em/Tank_3"));
		}
		if (m_bTank_4) {
			m_listEnemyOnThisLevel.Add (Resources.Load<GameObject> ("Prefabs/Em/Tank_4"));
		}
		if (m_bTank_5) {
			m_listEnemyOnThisLevel.Add (Resources.Load<GameObject> ("Prefabs/Em/Tank_5"));
		}
	}

	/// <summary>
	/// Wave 0 always uses one road, and later waves step up through equal shares of the wave count.
	/// With 4 roads and 8 waves the cut points are 2, 4 and 6, giving 1,1,2,2,3,3,4,4. With 3 roads
	/// and 5 waves they are 1 and 3, giving 1,2,2,3,3. Road counts outside 1 to 4 leave every wave
	/// after the first at 0.
	/// </summary>
	void ConfigWave()
	{
		// One flag per road. ResetArrBoolCheckFullRoad needs this array, so it must not run before
		// Start.
		m_arrRoadFullCheck = new bool[m_iNumOfRoad];
		m_arrNumOfRoadOnWave = new int[m_iNumOfWave];

		for (int i = 0; i < m_arrNumOfRoadOnWave.Length; i++) {

			if (i == 0) {
				
				m_arrNumOfRoadOnWave [i] = 1;
			} else {
				
				switch (m_iNumOfRoad) {
				case 1:
					
					m_arrNumOfRoadOnWave [i] = 1;
					break;
				case 2:
					
					if (i < (int)(m_iNumOfWave * 0.5f)) {
						m_arrNumOfRoadOnWave [i] = 1;
					}else{
						m_arrNumOfRoadOnWave [i] = 2;
					}
					break;
				case 3:
					
					if (i < (int)(m_iNumOfWave * 0.3f)) {
						m_arrNumOfRoadOnWave [i] = 1;
					}else if(i >= (int)(m_iNumOfWave * 0.3f) && i < (int)(m_iNumOfWave * 0.6f)) {
						m_arrNumOfRoadOnWave [i] = 2;

					}else{
						m_arrNumOfRoadOnWave [i] = 3;
					}
					break;
				case 4:
					
					if (i < (int)(m_iNumOfWave * 0.25f)) {
						m_arrNumOfRoadOnWave [i] = 1;
					}else if(i >= (int)(m_iNumOfWave * 0.25f) && i < (int)(m_iNumOfWave * 0.5f)) {
						m_arrNumOfRoadOnWave [i] = 2;

					}else if(i >= (int)(m_iNumOfWave * 0.5f) && i < (int)(m_iNumOfWave * 0.75f)) {
						m_arrNumOfRoadOnWave [i] = 3;

					}else{
						m_arrNumOfRoadOnWave [i] = 4;
					}
					break;

				}
			}
		}
	}

	public void ResetArrBoolCheckFullRoad()
	{
		for (int i = 0; i < m_arrRoadFullCheck.Length; i++) {
			m_arrRoadFullCheck [i] = false;
		}
	}
}
