/*
 * Runs one level of the defence game. Start sizes the HUD text, sets the starting hearts, loads
 * the level prefab chosen by world and level index, and picks a difficulty multiplier. The start
 * button in TheGameStatus calls LoadWave, and after half a second Sub_LoadWave either spawns the
 * next wave's enemy groups road by road or, after the last wave, saves stars and the difficulty
 * label and switches the status to Winning. Update turns taps into a build menu or a properties
 * popup, and the sell and level-up handlers act on the player recorded there. Other classes reach
 * this object through the static Instance, and TheHomeOfLevel lowers m_iCurrentHeart.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class Main_Gameplay : MonoBehaviour {
    public Sprite m_pSpriterPointToBuildPlayer;
    /// <summary>
    /// Set in Awake. TheGameStatus and TheHomeOfLevel read and change this object's state through
    /// it.
    /// </summary>
    public static Main_Gameplay Instance;
    public GameObject m_objSoldier;
    GameObject m_objEnemy;

    public GameObject m_PlayerRockKet;
    public GameObject m_objPlayerSoldier_1;
    public GameObject m_objPlayerSoldier_2;
    public GameObject m_objPlayerSoldier_3;
    public GameObject m_objPlayerCanon;
    public GameObject m_PlayerCanonAirPlane;
    public Transform m_tranGroupEnemy;

    /// <summary>
    /// Zero-based index of the current wave. Sub_LoadWave increments it before spawning, so each
    /// spawn uses the value after the increment. With m_iNumOfWave 5 it rises to 4, which is shown
    /// as the "Last wave".
    /// </summary>
    public int m_iCurrentWave;
    public List<Transform> m_listRoad_1;
    public List<Transform> m_listRoad_2;
    public List<Transform> m_listRoad_3;
    public List<Transform> m_listRoad_4;
    public List<Transform> m_listRoad_AirPlane;

    public GameObject m_objPlaceToBuildPlayer;
    /// <summary>
    /// AddCoinAndShowOutText adds to and spends from this balance, and refreshes its label each
    /// time.
    /// </summary>
    public int m_iCurrentCoin = 60;

    public bool m_bShowHanger = false;
    public GameObject m_objHanger;
   /// <summary>
   /// Sub_LoadWave spawns nothing while this is above zero.
   /// </summary>
   public int m_iTotalEnemyOnWave;
    public Text m_txtWave;
    /// <summary>
    /// Starts at BLOOD_PLAYER in Unit. TheHomeOfLevel lowers it, and GetStar turns it into the star
    /// rating.
    /// </summary>
    public int m_iCurrentHeart;
    public int m_iKilled;
    public int m_iMiss;
    public Text m_txtCurrentCoin;
    public Text m_txtCurrentHeart;
    float m_fTimeDelayMove;
    public GameObject m_objExplosionOfAirPlane;

    public GameObject m_objBoardWave;
    public ThePrefabLevel m_thePrefabLevel;
    GameObject pEnemy;

    public GameObject m_objGroupPlayer;
    public GameObject m_objCircle;
   /// <summary>
   /// Health step per wave for the enemy type being spawned. It is multiplied by the wave index.
   /// </summary>
   public int m_pHesoBlood;

    /// <summary>
    /// Fraction of an enemy's health that is added on top of it for the chosen difficulty.
    /// </summary>
    float m_fDifficult;
    TheEnemy pTheEnemy;

    public ThePlayer m_thePlayerChoosingProperties;
    public GameObject m_objPlayerPos;
    GameObject m_preEnemy;

    public GameObject m_objPopupProperties;
    public GameObject m_objPopupTutorial;
    public Text m_txtPropertieNamePlayer;
    public Image m_imaPropertieBarDam;
    /// <summary>
    /// While true, Update ignores every tap.
    /// </summary>
    public static bool m_bShowPopUp = false;

    public Text m_txtHeart;
    public Text m_txtCoin;
    public Text m_txtWaveBattle;
    public Text m_txtPause;
    public Text m_txtBoardWave;
  /// <summary>
  /// Final multiplier on spawned enemy health. It starts at 1 and changes once a fourth road group
  /// is spawned. Nothing in this class sets it back, so the value carries into later waves.
  /// </summary>
  public float m_fBallandFactor = 1;

    /// <summary>
    /// Builds the level path from zero-based indexes. For example, world index 1 and level index 2
    /// load "Data/Levels/World_2/Level_3". A world index outside 0..2 instantiates no level.
    /// </summary>
    void Unit() {
        Application.targetFrameRate = 60;
        // Keeps the screen from dimming during play.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        m_iCurrentHeart = TheGameConfig.BLOOD_PLAYER;
        m_txtCurrentHeart.text = m_iCurrentHeart.ToString();
        m_txtCurrentCoin.text = m_iCurrentCoin.ToString();
      switch(TheIndexLevelManager.INDEX_WORKD){
        case 0:
          Instantiate(Resources.Load<GameObject>("Data/Levels/World_1/Level_"+(TheIndexLevelManager.INDEX_LEVEL+1)));
          break;
        case 1:
          Instantiate(Resources.Load<GameObject>("Data/Levels/World_2/Level_"+(TheIndexLevelManager.INDEX_LEVEL+1)));
          break;
        case 2:
          Instantiate(Resources.Load<GameObject>("Data/Levels/World_3/Level_"+(TheIndexLevelManager.INDEX_LEVEL+1)));
          break;
        
      }
        // m_fDifficult is later multiplied into enemy health, so a difficulty outside 0..2 leaves
        // it at 0 and adds no extra health.
        switch (TheGameConfig.GAME_DIFFICULT) {
            case 0:
                m_fDifficult = TheGameConfig.GAME_DIFFICULT_EASY;
                break;
            case 1:
                m_fDifficult = TheGameConfig.GAME_DIFFICULT_NORMAL;
                break;
            case 2:
                m_fDifficult = TheGameConfig.GAME_DIFFICULT_HARD;
                break;
        }
       
    }
    /// <summary>
    /// Assigned in Awake so the reference exists before any Start that uses it.
    /// </summary>
    void Awake() {
        Instance = GetComponent<Main_Gameplay>();
    }
    /// <summary>
    /// The order matters: Unit writes to HUD text that ResetSize has already sized. The tutorial
    /// popup opens only on the first level of the first world.
    /// </summary>
    void Start() {
        GoogleAnalyticsV4.instance.LogScreen("START: Gameplay, Difficuft: " + TheGameConfig.GAME_DIFFICULT + ", World: " + (TheIndexLevelManager.INDEX_WORKD + 1) + ", Level: " + (TheIndexLevelManager.INDEX_LEVEL + 1));
        TheAudio.Instance_So.Stop_SoundExtral();
        ResetSize();
        Unit();
        if (TheAudio.Instance_Mu != null) {
            TheAudio.Instance_Mu.PlaySoundtrack();
        }
      if(TheIndexLevelManager.INDEX_WORKD == 0 && TheIndexLevelManager.INDEX_LEVEL == 0){
        m_objPopupTutorial.SetActive(true);
      }
    }

    /// <summary>
    /// Waits in scaled time, so pausing with timeScale 0 also holds the wave load.
    /// </summary>
    IEnumerator Wait(float pTime) {
        yield return new WaitForSeconds(pTime);
        Sub_LoadWave();
    }

    /// <summary>
    /// Every call starts its own coroutine, so several calls lead to several Sub_LoadWave runs.
    /// </summary>
    public void LoadWave() {
        StartCoroutine(Wait(0.5f));
    }
    /// <summary>
    /// Advances to the next wave and spawns it, or records the win after the last wave. Nothing
    /// happens while enemies of the current wave remain; while the game is lost it waits, so a
    /// bought life carries on from here.
    /// </summary>
    void Sub_LoadWave() {
        // Each pass while Losing schedules another call half a second later. This polling
        // continues until the status changes.
        if (TheGameStatus.Instance.m_eGamestatus == TheGameStatus.GAME_STATUS.Losing) {
            LoadWave();
            return;
        }
        Debug.Log("LOAD WAVE!");
        // The label is refreshed before the remaining-enemy check, so it stays current even when
        // the method returns early.
        m_txtWave.text = (m_iCurrentWave + 1) + " / " + (m_thePrefabLevel.m_iNumOfWave).ToString();
        if (m_iTotalEnemyOnWave > 0) {
            return;
        }
        // The wave index is zero-based, so the final wave is m_iNumOfWave - 1. Calling again
        // after it, with the game not lost, counts as a win.
        if (m_iCurrentWave < m_thePrefabLevel.m_iNumOfWave - 1) {
            m_iCurrentWave++;
            if (m_txtWave) {
                m_txtWave.text = (m_iCurrentWave + 1) + " / " + (m_thePrefabLevel.m_iNumOfWave).ToString();
            }
            m_objBoardWave.SetActive(true);
            // Checked again after the increment. With 5 waves, reaching index 3 shows "Wave 4" and
            // reaching index 4 shows "Last wave".
            if (m_iCurrentWave < m_thePrefabLevel.m_iNumOfWave - 1) {
                m_objBoardWave.GetComponentInChildren<Text>().text = "Wave " + (m_iCurrentWave + 1);
            }
            else {
                m_objBoardWave.GetComponentInChildren<Text>().text = "Last wave";
                TheAudio.Instance_Mu.PlaySoundtrack();
            }
            TheAudio.Instance_So.MoveBoard(1);

            // Clears the road-full flags so this wave's road assignment starts again from road 1.
            m_thePrefabLevel.ResetArrBoolCheckFullRoad();
        }
        else {
            // Stores the star count and the difficulty plus one under this level's index, saves
            // both lists to XML, and only then reports the win.
            Main_LevelSelection.Instance.m_ListStart[TheIndexLevelManager.INDEX_LEVEL] = GetStar();
            TheLoadXmlManager.SaveStarWorldToXml(Main_LevelSelection.Instance.m_ListStart);
            Main_LevelSelection.Instance.m_ListLabelDiffcuft[TheIndexLevelManager.INDEX_LEVEL] = TheGameConfig.GAME_DIFFICULT + 1;
            TheLoadXmlManager.SaveLabelDiffcuftToXml(Main_LevelSelection.Instance.m_ListLabelDiffcuft);
            TheGameStatus.Instance.m_eGamestatus = TheGameStatus.GAME_STATUS.Winning;
            TheGameStatus.Instance.SetGameStatus();
            return;
        }

      

        // Cleared so the first airplane group of this wave is always accepted.
        m_preEnemy = null;
        // Spawns one enemy group per road, using the road count the level sets for this wave.
        for (int i = 0; i < m_thePrefabLevel.m_arrNumOfRoadOnWave[m_iCurrentWave]; i++) {
          // The loop index picks the factor: the fourth group uses the wave-3 factor, and later
          // groups use the wave-4 factor. The first three groups keep the current value.
          if(i == 3) m_fBallandFactor = TheGameConfig.BALLAND_FACTOR_WAVE_3;
          else if(i > 3) m_fBallandFactor = TheGameConfig.BALLAND_FACTOR_WAVE_4;
            // _iUseRoad is the one-based number of the first road not yet full, which is then
            // marked full. If every road is full it ends at NumOfRoad + 1, and that matches no
            // road case below.
            int _iUseRoad = 1;
            // With flags [true, false, …], road 0 counts as full so _iUseRoad becomes 2. Road 1 is
            // free, is marked full, and the group takes road 2.
            for (int p = 0; p < m_thePrefabLevel.m_iNumOfRoad; p++) {
                if (m_thePrefabLevel.m_arrRoadFullCheck[p]) {
                    _iUseRoad++;
                }
                if (!m_thePrefabLevel.m_arrRoadFullCheck[p]) {
                    m_thePrefabLevel.m_arrRoadFullCheck[p] = true;
                    break;
                }
            }
            int _iRandom;

            // Wave 0 always spawns the first enemy type in the level's list, with the soldier
            // count range for that wave.
            if (m_iCurrentWave == 0) {
                _iRandom = UnityEngine.Random.Range(TheGameConfig.NUM_SOLDIER_ENEMY_WAVE_0_MIN, TheGameConfig.NUM_SOLDIER_ENEMY_WAVE_0_MAX);
                m_objEnemy = m_thePrefabLevel.m_listEnemyOnThisLevel[0];
            }
            else {
                // Makes up to ten random picks. A ground enemy is accepted at once. An airplane is
                // accepted only if it differs from the previous airplane group in this wave. After
                // ten tries the last pick is kept anyway.
                for (int x = 0; x < 10; x++) {
                    m_objEnemy = m_thePrefabLevel.m_listEnemyOnThisLevel[UnityEngine.Random.Range(0, m_thePrefabLevel.m_listEnemyOnThisLevel.Count)];
                    if (m_objEnemy.tag == "isEnemy_Airplane") {
                        if (m_objEnemy != m_preEnemy) {
                            TheAudio.Instance_Mu.Sound_AirplaneMove();
                            m_preEnemy = m_objEnemy;
                            break;
                        }
                    }
                    else {
                        break;
                    }
                }

                // Unity's integer Random.Range excludes its maximum, and the spawn loop runs
                // _iRandom + 1 times. A range of (3, 6) therefore yields 3..5 and spawns 4 to 6
                // enemies.
                if (m_objEnemy.name == "Soldier") {
                    _iRandom = UnityEngine.Random.Range(TheGameConfig.NUM_SOLDIER_ENEMY_EVERY_WAVE_MIN, TheGameConfig.NUM_SOLDIER_ENEMY_EVERY_WAVE_MAX);
                }
                else {
                    TheAudio.Instance_Mu.Sound_TankMove();
                    _iRandom = UnityEngine.Random.Range(TheGameConfig.NUM_ENEMY_EVERY_WAVE_MIN, TheGameConfig.NUM_ENEMY_EVERY_WAVE_MAX);
                }
            }



            // Matched on the prefab's name. A name not listed here keeps the delay and health step
            // of the previous group.
            switch (m_objEnemy.name) {
                case "Soldier":
                    m_fTimeDelayMove = TheEnemyConfig.TIME_DELAY_ENEMY_MOVE_SOLDIER;
                    m_pHesoBlood = TheEnemyConfig.STEP_BLOOD_SOLIDER;
                    break;
                case "Tank_1":
                    m_fTimeDelayMove = TheEnemyConfig.TIME_DELAY_ENEMY_MOVE_TANK_1;
                    m_pHesoBlood = TheEnemyConfig.STEP_BLOOD_EACH_WAVE_TANK_1;
                    break;
                case "Tank_2":
                    m_fTimeDelayMove = TheEnemyConfig.TIME_DELAY_ENEMY_MOVE_TANK_2;
                    m_pHesoBlood = TheEnemyConfig.STEP_BLOOD_EACH_WAVE_TANK_2;
                    break;
                case "Tank_3":
                    m_fTimeDelayMove = TheEnemyConfig.TIME_DELAY_ENEMY_MOVE_TANK_3;
                    m_pHesoBlood = TheEnemyConfig.STEP_BLOOD_EACH_WAVE_TANK_3;
                    break;
                case "Tank_4":
                    m_fTimeDelayMove = TheEnemyConfig.TIME_DELAY_ENEMY_MOVE_TANK_4;
                    m_pHesoBlood = TheEnemyConfig.STEP_BLOOD_EACH_WAVE_TANK_4;
                    break;
                case "Tank_5":
                    m_fTimeDelayMove = TheEnemyConfig.TIME_DELAY_ENEMY_MOVE_TANK_5;
                    m_pHesoBlood = TheEnemyConfig.STEP_BLOOD_EACH_WAVE_TANK_5;
                    break;
                case "Airplane_1":
                    m_fTimeDelayMove = TheEnemyConfig.TIME_DELAY_ENEMY_MOVE_AIRPLANE_1;
                    m_pHesoBlood = TheEnemyConfig.STEP_BLOOD_EACH_WAVE_AIRPLANE_1;
                    break;
                case "Airplane_2":
                    m_fTimeDelayMove = TheEnemyConfig.TIME_DELAY_ENEMY_MOVE_AIRPLANE_2;
                    m_pHesoBlood = TheEnemyConfig.STEP_BLOOD_EACH_WAVE_AIRPLANE_2;
                    break;
                case "Airplane_3":
                    m_fTimeDelayMove = TheEnemyConfig.TIME_DELAY_ENEMY_MOVE_AIRPLANE_3;
                    m_pHesoBlood = TheEnemyConfig.STEP_BLOOD_EACH_WAVE_AIRPLANE_3;
                    break;
                case "Airplane_4":
                    m_fTimeDelayMove = TheEnemyConfig.TIME_DELAY_ENEMY_MOVE_AIRPLANE_4;
                    m_pHesoBlood = TheEnemyConfig.STEP_BLOOD_EACH_WAVE_AIRPLANE_4;
                    break;
                case "Car_1":
                    m_fTimeDelayMove = TheEnemyConfig.TIME_DELAY_ENEMY_MOVE_CAR_1;
                    m_pHesoBlood = TheEnemyConfig.STEP_BLOOD_EACH_WAVE_CAR_1;
                    break;
                case "Car_2":
                    m_fTimeDelayMove = TheEnemyConfig.TIME_DELAY_ENEMY_MOVE_CAR_2;
                    m_pHesoBlood = TheEnemyConfig.STEP_BLOOD_EACH_WAVE_CAR_2;
                    break;
                case "Car_3":
                    m_fTimeDelayMove = TheEnemyConfig.TIME_DELAY_ENEMY_MOVE_CAR_3;
                    m_pHesoBlood = TheEnemyConfig.STEP_BLOOD_EACH_WAVE_CAR_3;
                    break;
                case "Car_4":
                    m_fTimeDelayMove = TheEnemyConfig.TIME_DELAY_ENEMY_MOVE_CAR_4;
                    m_pHesoBlood = TheEnemyConfig.STEP_BLOOD_EACH_WAVE_CAR_4;
                    break;
            }
            for (int j = 0; j <= _iRandom; j++) {
                // Each enemy spawns at the fixed point (40, 40). Its road and delay then decide
                // its path and when it starts moving.
                pEnemy = Instantiate(m_objEnemy, new Vector2(40, 40), Quaternion.identity);
                pTheEnemy = pEnemy.GetComponent<TheEnemy>();

                // Airplanes always take the air route. Ground enemies use _iUseRoad, and a value
                // above 4 matches no case, so the prefab's own road stays in place.
                if (m_objEnemy.tag == "isEnemy_Airplane") {
                    pTheEnemy.m_eRoad = TheEnemy.ROAD.Road_Air;
                }
                else {
                    switch (_iUseRoad) {
                        case 1:
                            pTheEnemy.m_eRoad = TheEnemy.ROAD.Road_1;
                            break;
                        case 2:
                            pTheEnemy.m_eRoad = TheEnemy.ROAD.Road_2;
                            break;
                        case 3:
                            pTheEnemy.m_eRoad = TheEnemy.ROAD.Road_3;
                            break;
                        case 4:
                            pTheEnemy.m_eRoad = TheEnemy.ROAD.Road_4;
                            break;
                    }
                }

                if (pTheEnemy) {
                    pTheEnemy.transform.SetParent(m_tranGroupEnemy);
                    // Staggers the group. With a move delay of 1.2, enemies start at 0.5, 1.7, 2.9
                    // seconds and so on.
                    pTheEnemy.m_fDelayMove = 0.5f + m_fTimeDelayMove * j;
                }
                // Integer health, truncated at each step. Base 100 with step 20 at wave 3 gives
                // 160. A difficulty of 0.5 then gives 240, and a balance factor of 1.5 gives 360.
                pTheEnemy.m_iHeart += m_pHesoBlood * m_iCurrentWave;
                pTheEnemy.m_iHeart += (int)(pTheEnemy.m_iHeart * m_fDifficult);
              
                pTheEnemy.m_iHeart = (int)(pTheEnemy.m_iHeart*m_fBallandFactor);
            }
        }
    }

    /// <summary>
    /// With BLOOD_PLAYER 20 the thresholds are 6 and 17. Below 6 hearts earns 1 star, above 17
    /// earns 3, and 6 to 17 earns 2.
    /// </summary>
    public int GetStar() {
        if (m_iCurrentHeart < (int)(0.3f * TheGameConfig.BLOOD_PLAYER))
            return 1;
        else if (m_iCurrentHeart > (int)(0.85f * TheGameConfig.BLOOD_PLAYER))
            return 3;
        else
            return 2;
    }

    /// <summary>
    /// A negative amount spends coins. This method does not stop the balance going below zero.
    /// </summary>
    public void AddCoinAndShowOutText(int pCoin) {
        m_iCurrentCoin += pCoin;
        m_txtCurrentCoin.text = m_iCurrentCoin.ToString();
    }

    /// <summary>
    /// Integer division by screen width. A 1280-pixel screen gives 36 for the heart, coin and wave
    /// labels and 64 for the wave board.
    /// </summary>
    void ResetSize() {
        m_txtHeart.fontSize = Screen.width / 35;
        m_txtCoin.fontSize = Screen.width / 35;
        m_txtWaveBattle.fontSize = Screen.width / 35;
        m_txtPause.fontSize = Screen.width / 25;
        m_txtBoardWave.fontSize = Screen.width / 20;
        m_txtPropertieNamePlayer.fontSize = Screen.width / 45;
    }
    RaycastHit2D m_raycastHit;
    Vector3 InputMouse;

    /// <summary>
    /// Reacts only to the press of the primary button or touch. A zero-length 2D raycast returns
    /// the collider under that point.
    /// </summary>
    void Update() {
        if (Input.GetMouseButtonDown(0)) {
            InputMouse = Camera.main.ScreenToWorldPoint(Input.mousePosition);

            m_raycastHit = Physics2D.Raycast(new Vector2(InputMouse.x, InputMouse.y), Vector2.zero);
            if (m_raycastHit) {
                if (!m_bShowPopUp) {
                    // Tapping a build spot records it and moves the circle there. It hides the
                    // properties ring and popup and opens the build menu.
                    if (m_raycastHit.collider.tag == "isSoliderPos") {
                        TheAudio.Instance_So.Sound_TouchPlayerPos(1);
                        m_objPlaceToBuildPlayer = m_raycastHit.collider.gameObject;
                        m_objCircle.transform.position = m_objPlaceToBuildPlayer.transform.position;
                        ObjectPolling.Instance.m_preProperties.SetActive(false);
                        Choosing();
                        m_objPopupProperties.SetActive(false);
                    }
                    else if (m_raycastHit.collider.tag == "isPlayer") {
                        TheAudio.Instance_So.Sound_TouchPlayerPos(1);
                        m_thePlayerChoosingProperties = m_raycastHit.collider.gameObject.GetComponent<ThePlayer>();
                        InputCallProperties(m_raycastHit.collider.gameObject);
                    }
                    else if ((InputMouse.x > -6.7f && InputMouse.y > -3) || m_raycastHit.collider.tag == "isBackground") {
                        m_objPopupProperties.SetActive(false);
                        ObjectPolling.Instance.m_preProperties.SetActive(false);
                        m_objGroupPlayer.SetActive(false);
                    }
                }
            }
        }
    }
  
    /// <summary>
    /// Refunds the sell price and creates a fresh build spot where the player stood. The player
    /// object is deactivated rather than destroyed, and the pooled smoke effect plays at its
    /// position.
    /// </summary>
    public void PlayerProperities_Sell() {
        Instance.AddCoinAndShowOutText(m_thePlayerChoosingProperties.m_iPriceToSellMe);
        Instantiate(m_objPlayerPos, m_thePlayerChoosingProperties.transform.position, Quaternion.identity);
        m_thePlayerChoosingProperties.gameObject.SetActive(false);
        ObjectPolling.Instance.m_preSmockingBuilding.SetActive(true);
        ObjectPolling.Instance.m_preSmockingBuilding.transform.position = m_thePlayerChoosingProperties.transform.position;
        
        ObjectPolling.Instance.m_preProperties.SetActive(false);
        TheAudio.Instance_So.Sound_Propertier_Sell(1);
    }
    /// <summary>
    /// Below Level_7 with enough coins, the player's level rises and the price is charged. With too
    /// few coins the shop opens in gem-upgrade mode instead. The damage bar shows damage out of
    /// 500, so 250 fills half of it.
    /// </summary>
    public void PlayerProperities_LevelUp() {
        if (m_thePlayerChoosingProperties.m_eLevel < ThePlayer.LEVEL.Level_7) {
            if (ThePriceConfig.PRICE_COIN_TO_UP_EACH_LEVEL_EACH_OF_PLAYERS <= Instance.m_iCurrentCoin) {
                TheAudio.Instance_So.Sound_Propertier_LevelUp(1);
                m_thePlayerChoosingProperties.m_eLevel++;
                m_thePlayerChoosingProperties.SetLevelForPlayer();
                Instance.AddCoinAndShowOutText(-ThePriceConfig.PRICE_COIN_TO_UP_EACH_LEVEL_EACH_OF_PLAYERS);

            }
            else {
                TheGameStatus.Instance.m_objShop.SetActive(true);
                Screen_Shop _screenShop = TheGameStatus.Instance.m_objShop.GetComponent<Screen_Shop>();
                _screenShop.m_bUpgrade = true;
                _screenShop.m_iGemToBuy = ThePriceConfig.PRICE_GEM_TO_UP_EACH_LEVEL_EACH_OF_PLAYERS;
                _screenShop.m_txtButGem.text = _screenShop.m_iGemToBuy.ToString();
                TheBarTop.Instance.m_txtGem.text = TheCoinAndGem.Instance.GEM_USER.ToString();
            }

            // Greys the button as soon as the level reaches the cap.
            if (m_thePlayerChoosingProperties.GetComponent<ThePlayer>().m_eLevel == ThePlayer.LEVEL.Level_7) {
                m_objPopupProperties.transform.FindChild("Button_LevelUp").GetComponent<Image>().color = Color.gray;
            }
        }
        m_imaPropertieBarDam.fillAmount = (m_thePlayerChoosingProperties.m_iDamBullet * 1.0f / 500);
    }
    /// <summary>
    /// Fills the popup for the tapped player: prices, range ring, level-up button colour, name and
    /// damage bar.
    /// </summary>
    void InputCallProperties(GameObject pPlayer) {
        m_objPopupProperties.SetActive(true);

        // Turning the ring off and on again makes Unity run its OnEnable again, even when it was
        // already showing.
        ObjectPolling.Instance.m_preProperties.SetActive(false);
        ObjectPolling.Instance.m_preProperties.SetActive(true);


        m_objPopupProperties.transform.FindChild("Button_LevelUp").GetComponentInChildren<Text>().text = (ThePriceConfig.PRICE_COIN_TO_UP_EACH_LEVEL_EACH_OF_PLAYERS).ToString() + " $";
        m_objPopupProperties.transform.FindChild("Button_Sell").GetComponentInChildren<Text>().text = pPlayer.GetComponent<ThePlayer>().m_iPriceToSellMe.ToString() + " $";

        // The ring is sized to 0.8 of the world scale of the player's "Circle" child and placed on
        // the player.
        ObjectPolling.Instance.m_preProperties.transform.GetChild(0).localScale = pPlayer.transform.FindChild("Circle").lossyScale * 0.8f;
        ObjectPolling.Instance.m_preProperties.transform.position = pPlayer.transform.position;
        if (pPlayer.GetComponent<ThePlayer>().m_eLevel == ThePlayer.LEVEL.Level_7)
            m_objPopupProperties.transform.FindChild("Button_LevelUp").GetComponent<Image>().color = Color.gray;
        else {
            m_objPopupProperties.transform.FindChild("Button_LevelUp").GetComponent<Image>().color = Color.white;
        }
        m_txtPropertieNamePlayer.text = m_thePlayerChoosingProperties.m_strNamePlayer;
        m_imaPropertieBarDam.fillAmount = (m_thePlayerChoosingProperties.m_iDamBullet * 1.0f / 500);
    }

    /// <summary>
    /// Opens the build menu and sets the hanger flag.
    /// </summary>
    void Choosing() {
        Show();

        m_bShowHanger = true;
    }

    /// <summary>
    /// Restarts the build menu's TheTimeLife timer at its full lifetime. The circle is placed on
    /// the collider from the most recent raycast, so this relies on Update having just set it.
    /// </summary>
    private void Show() {
        m_objGroupPlayer.SetActive(true);

        TheTimeLife _tGroupPlayer = Instance.m_objGroupPlayer.GetComponent<TheTimeLife>();
        _tGroupPlayer.m_fTime = _tGroupPlayer.m_fTimeLife;

        Instance.m_objCircle.SetActive(true);
        Instance.m_objCircle.transform.position = m_raycastHit.collider.transform.position;
    }

}
