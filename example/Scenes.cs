/*
 * Boot registers five scene builders by name and loads the splash; each builder runs when its
 * scene loads. Every builder wires its scripts to objects built here and to the Prefabs fields.
 * Services adds the coin, ads and purchase managers for the three later scenes. Menus adds the top
 * bar with its popups and the loading overlay. Popups are built hidden and reached through the
 * fields or listeners that point at them. Edition and Splash carry state from Boot into
 * BuildSplash and back.
 */
using UnityEngine;
using UnityEngine.Host;
using UnityEngine.UI;
using static Build;

/// <summary>
/// The scenes, built in code: each builder creates the scene's objects with the project's own
/// scripts on them, and sets the references and Inspector values that the scripts read. Objects
/// are created in the order in which their Awake and Start must run.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Set by Boot before the splash loads, because BuildSplash copies it into PlatformManager.
    /// </summary>
    public static PlatformManager.PLATFORM_MANAGER Edition;
    /// <summary>
    /// Set by BuildSplash; Boot calls ChangeOtherScene on it once the splash has run.
    /// </summary>
    public static MainCode_Slash Splash;

    /// <summary>
    /// Starts a fresh run: registers the scenes and prefabs, shows the splash for a moment and
    /// then moves on, as the splash animation's event does.
    /// </summary>
    public static void Boot(PlatformManager.PLATFORM_MANAGER pEdition)
    {
        Engine.Reset();
        // Edition and the prefabs must be ready before LoadScene, because the builders read both.
        Edition = pEdition;
        Prefabs.Create();
        Engine.RegisterScene("Splash", BuildSplash);
        Engine.RegisterScene(TheConstDefine.NAME_SCENE_MENU, BuildMenu);
        Engine.RegisterScene(TheConstDefine.NAME_SCENE_WORLD_SELECTION, BuildWorldSelection);
        Engine.RegisterScene(TheConstDefine.NAME_SCENE_LEVEL_SELECTION, BuildLevelSelection);
        Engine.RegisterScene(TheConstDefine.NAME_SCENE_GAMEPLAY, BuildGameplay);
        // Loading Splash runs BuildSplash, which sets Splash; the other scene names come from
        // TheConstDefine.
        Engine.LoadScene("Splash");
        // One second of splash, then the scene change is called directly, followed by one step.
        Engine.Run(1);
        Splash.ChangeOtherScene();
        Engine.Step();
    }

    /// <summary>
    /// Every scene's camera, tagged MainCamera; pX shifts it sideways.
    /// </summary>
    static Transform Camera(float pX = 0)
    {
        GameObject _obj = Obj("Main Camera", null, pX);
        // Replaces the z of 0 that Obj left; with no parent, world and local positions coincide.
        _obj.transform.position = new Vector3(pX, 0, -10);
        _obj.tag = "MainCamera";
        _obj.AddComponent<Camera>();
        return _obj.transform;
    }

    /// <summary>
    /// PlatformManager is added before MainCode_Slash so it comes first in the splash; the logo
    /// Image is a child of the splash object.
    /// </summary>
    static void BuildSplash()
    {
        Camera();
        Add<PlatformManager>("PlatformManager", null).m_ePlatform = Edition;
        Splash = Add<MainCode_Slash>("MainCode_Slash", null);
        Splash.m_imLogoSlash = Obj("Logo", Splash.transform).AddComponent<Image>();
    }

    /// <summary>
    /// The menu has no canvas: InitDataToSDAndroid gets the six user data assets, and Main_Menu
    /// gets a logo and a LOADING text.
    /// </summary>
    static void BuildMenu()
    {
        Camera();
        InitDataToSDAndroid _init = Add<InitDataToSDAndroid>("InitData", null);
        // Fills m_data[0] to m_data[5] from UserData_1 to UserData_6; the array is indexed and
        // never created here, so it must already hold at least six slots.
        for (int i = 0; i < 6; i++) _init.m_data[i] = Resources.Load<TextAsset>("Data/UserData/UserData_" + (i + 1));
        Main_Menu _menu = Add<Main_Menu>("Main_Menu", null);
        _menu.m_imageLogo = Obj("Logo", _menu.transform).AddComponent<Image>();
        _menu.m_txtLoading = Label("Text_Loading", _menu.transform, "LOADING...");
    }

    // What the world and level selections and the gameplay share, before their own scripts.
    static void Services()
    {
        // All three managers sit at the scene root, outside the canvas, with no fields set here.
        Add<TheCoinAndGem>("TheCoinAndGem", null);
        Add<TheAdsAndIAPManager>("TheAdsAndIAPManager", null);
        Add<InAppPurchaseManager>("InAppPurchaseManager", null);
    }

    /// <summary>
    /// World selection has three difficulty buttons that call WorldSelection with 0, 1 or 2, and
    /// three world cards indexed 0 to 2. Then come the daily gift popup and a top bar that goes
    /// back to the menu and has the lucky wheel.
    /// </summary>
    static void BuildWorldSelection()
    {
        Camera();
        Services();
        Transform _tranCanvas = Obj("Canvas", null).transform;
        Main_WorldSelection _world = Add<Main_WorldSelection>("Main_WorldSelection", _tranCanvas);
        _world.m_preMusic = Prefabs.Music;
        _world.m_preSound = Prefabs.Sound;
        _world.m_arrButtonDiffcult = new Button[3];
        string[] _arrName = { "Easy", "Normal", "Hard" };
        Text[] _arrText = new Text[3];
        for (int i = 0; i < 3; i++) {
            // Copied into a local so each listener keeps its own index: i is one variable shared
            // by all passes, so a lambda capturing it would pass 3 for every button.
            int _iDifficult = i;
            _world.m_arrButtonDiffcult[i] = Button("Button_" + _arrName[i], _tranCanvas, () => _world.WorldSelection(_iDifficult));
            // Captions are the upper-case names, and the Text objects are then handed out by
            // position: 0 easy, 1 normal, 2 hard.
            _arrText[i] = Label("Text_" + _arrName[i], _world.m_arrButtonDiffcult[i].transform, _arrName[i].ToUpper());
        }
        _world.m_txtEasy = _arrText[0];
        _world.m_txtNormal = _arrText[1];
        _world.m_txtHard = _arrText[2];
        for (int i = 0; i < 3; i++) {
            GameObject _objCard = Obj("Image_World_" + (i + 1), _tranCanvas);
            _objCard.AddComponent<Image>().color = Color.gray;
            // Each card is an Image with a Button that calls its own TheWorldSelec.WorldSelection;
            // m_iIndex is 0 for Image_World_1.
            TheWorldSelec _card = Add<TheWorldSelec>(_objCard);
            _card.m_iIndex = i;
            _objCard.AddComponent<Button>().onClick.AddListener(_card.WorldSelection);
            _card.m_objLock = Obj("Lock", _objCard.transform);
            _card.m_txtNameWorld = Label("Text_NameWorld_" + (i + 1), _objCard.transform);
            _card.m_txtTotalStart = Label("Text_Stars_" + (i + 1), _objCard.transform);
        }
        // The daily gift popup is built hidden and reaches Main_WorldSelection only through
        // m_objScreenGiftDaily.
        _world.m_objScreenGiftDaily = DailyGift(_tranCanvas);
        Menus(_tranCanvas, TheBarTop.BACK_SCENE.Menu, true);
    }

    /// <summary>
    /// A hidden popup whose three gift buttons get no listeners here, plus a Message child with its
    /// own Text.
    /// </summary>
    static GameObject DailyGift(Transform pCanvas)
    {
        Screen_DailyGift _gift = Add<Screen_DailyGift>(Hidden(Obj("Screen_DailyGift", pCanvas)));
        Label("Text_DailyGift", _gift.transform, "DAILY GIFT: PICK A BOX");
        _gift.m_buButton1 = Button("Button_Gift_1", _gift.transform);
        _gift.m_buButton2 = Button("Button_Gift_2", _gift.transform);
        _gift.m_buButton3 = Button("Button_Gift_3", _gift.transform);
        _gift.m_objMess = Obj("Message", _gift.transform);
        Label("Text_Message", _gift.m_objMess.transform);
        return _gift.gameObject;
    }

    /// <summary>
    /// Lays out two groups of fifteen level tiles twenty units apart. TheCamera and
    /// Main_LevelSelection get the two camera positions that face the groups.
    /// </summary>
    static void BuildLevelSelection()
    {
        Transform _tranCamera = Camera();
        TheCamera _camera = _tranCamera.gameObject.AddComponent<TheCamera>();
        Services();
        Transform _tranCanvas = Obj("Canvas", null).transform;
        Main_LevelSelection _select = Add<Main_LevelSelection>("Main_LevelSelection", _tranCanvas);
        // m_vCam1 faces Group_1 at x = 0 and m_vCam2 faces Group_2 at x = 20; the camera's target
        // starts at the first.
        _select.m_vCam1 = new Vector3(0, 0, -10);
        _select.m_vCam2 = new Vector3(20, 0, -10);
        _camera.m_vNewPosion = _select.m_vCam1;
        _select.m_objCamera = _tranCamera.gameObject;
        // Locked, one to three stars, and open.
        _select.m_arrSpiteButtonLevel = Sprites("ButtonLevel", 5);
        _select.m_arrSpriteDiffcuft = Sprites("Difficult", 3);
        _select.m_txtTotalStar = Label("Text_TotalStar", _tranCanvas);
        _select.m_txtNameWorldBattle = Label("Text_NameWorld", _tranCanvas);
        // Both name fields share one Text and both star fields share another, so a write through
        // either field changes the same label.
        _select.m_txtNameWorld = _select.m_txtNameWorldBattle;
        _select.m_txtTotalStart = _select.m_txtTotalStar;
        _select.m_objDot1 = Obj("Dot_1", _tranCanvas);
        _select.m_objDot1.AddComponent<SpriteRenderer>();
        _select.m_objDot2 = Obj("Dot_2", _tranCanvas);
        _select.m_objDot2.AddComponent<SpriteRenderer>();
        for (int g = 1; g <= 2; g++) {
            // Group_g sits at x = (g - 1) * 20, so Group_1 is at 0 and Group_2 at 20, and
            // m_iIndexGroup is 1 or 2.
            TheGroup _group = Add<TheGroup>("Group_" + g, null, (g - 1) * 20);
            _group.m_iIndexGroup = g;
            for (int i = 0; i < 15; i++) {
                // Levels are numbered across groups, 1 to 15 then 16 to 30, five to a row: x gives
                // -6, -3, 0, 3, 6 and y gives 2.5, 0, -2.5. For i = 7 in group 2, this makes
                // Level_23 at (0, 0) in the group, world (20, 0).
                GameObject _obj = Obj("Level_" + ((g - 1) * 15 + i + 1), _group.transform, -6 + 3 * (i % 5), 2.5f - 2.5f * (i / 5));
                _obj.AddComponent<SpriteRenderer>();
                Collider<BoxCollider2D>(_obj, false).size = Vector2.one * 1.5f;
                _obj.AddComponent<TheButtonLevel>();
                Obj("Dif", _obj.transform).AddComponent<SpriteRenderer>();
                // Substring(6) drops the six letters of Level_, so Level_23 gets a child Number_23
                // with a TextMesh.
                Obj("Number_" + _obj.name.Substring(6), _obj.transform).AddComponent<TextMesh>();
            }
        }
        // The level selection's back goes to world selection, with the lucky wheel.
        Menus(_tranCanvas, TheBarTop.BACK_SCENE.WorlSelection, true);
    }

    /// <summary>
    /// The top bar and the popups it opens: settings, shop, quit and, with pSpin, the lucky wheel;
    /// then the loading overlay that fades out.
    /// </summary>
    static TheBarTop Menus(Transform pCanvas, TheBarTop.BACK_SCENE pBack, bool pSpin)
    {
        TheBarTop _bar = Add<TheBarTop>("BarTop", pCanvas);
        Transform _tranBar = _bar.transform;
        _bar.m_eBackScene = pBack;
        _bar.m_buFacebook = Button("Button_Facebook", _tranBar);
        _bar.m_buLike = Button("Button_Like", _tranBar);
        // Without pSpin, m_buSpine and m_objScreenSpin stay unset; only the gameplay passes false.
        if (pSpin) _bar.m_buSpine = Button("Button_LuckyWheel", _tranBar);
        _bar.m_buAddGem = Button("Button_AddGem", _tranBar);
        _bar.m_buSetting = Button("Button_Setting", _tranBar);
        _bar.m_Quit = Button("Button_Quit", _tranBar);
        _bar.m_buBack = Button("Button_TopBack", _tranBar);
        _bar.m_More = Button("Button_More", _tranBar);
        _bar.m_txtGem = Label("Text_Gem", _tranBar);
        // A hidden gem animation text that hides itself 1.5 seconds after each show.
        _bar.m_objAddAniText = Hidden(Timed(Obj("AddGemText", _tranBar), 1.5f));
        _bar.m_txtGemAni = Label("Text_GemAni", _bar.m_objAddAniText.transform);

        // The popups are built hidden under pCanvas after the bar and are reached only through the
        // bar's fields.
        _bar.m_objScreenSetting = Setting(pCanvas);
        _bar.m_objScreenIAP = Shop(pCanvas);
        _bar.m_objScreenQuit = Quit(pCanvas);
        if (pSpin) _bar.m_objScreenSpin = Spin(pCanvas);

        // The loading overlay is added last under pCanvas and left active: a black Image with
        // m_fTime set to 1.
        Screen_Loading _loading = Obj("Screen_Loading", pCanvas).AddComponent<Screen_Loading>();
        _loading.gameObject.AddComponent<Image>().color = Color.black;
        _loading.m_fTime = 1;
        return _bar;
    }

    static GameObject Setting(Transform pCanvas)
    {
        // The settings popup wires its music, sound, share and rate buttons to Screen_Setting
        // fields. Its About and Note sub-panels are shown and hidden by buttons built here.
        Screen_Setting _setting = Add<Screen_Setting>(Hidden(Obj("Screen_Setting", pCanvas)));
        Transform t = _setting.transform;
        _setting.m_txtTitle = Label("Text_SettingTitle", t, "SETTINGS");
        _setting.m_buMusic = Button("Button_Music", t, "", out _setting.m_txtMusic);
        _setting.m_buSound = Button("Button_Sound", t, "", out _setting.m_txtSound);
        _setting.m_buFacebook = Button("Button_SettingFacebook", t, "SHARE", out _setting.m_txtFacebook);
        _setting.m_buLikeUs = Button("Button_LikeUs", t, "RATE US", out _setting.m_txtLikeUs);

        // About starts hidden, opens only through Button_About calling ShowScreen, and closes
        // through HideScreen on the same object.
        GameObject _objAbout = Hidden(Obj("About", t));
        Button("Button_About", t, "ABOUT", out _setting.m_txtAbout, () => _setting.ShowScreen(_objAbout));
        _setting.m_sptLogoAbout = Obj("Logo", _objAbout.transform).AddComponent<Image>();
        _setting.m_txtAbout_Title = Label("Text_AboutTitle", _objAbout.transform, "ABOUT");
        _setting.m_txtAbout_Soldatia = Label("Text_AboutStudio", _objAbout.transform, "STUDIO");
        _setting.m_txtAbout_Add = Label("Text_AboutAddress", _objAbout.transform, "");
        _setting.m_txtAbout_Mail = Label("Text_AboutMail", _objAbout.transform);
        Button("Button_AboutClose", _objAbout.transform, () => _setting.HideScreen(_objAbout));

        // The reset note works the same way: Button_ResetGame shows it, Cancel hides it, and only
        // CONTINUE is handed to Screen_Setting as m_buResetGame.
        GameObject _objNote = Hidden(Obj("Note", t));
        Button("Button_ResetGame", t, "RESET GAME", out _setting.m_txtResetGame, () => _setting.ShowScreen(_objNote));
        _setting.m_txtNote_Tit = Label("Text_NoteTitle", _objNote.transform, "RESET");
        _setting.m_txtNote_Content = Label("Text_NoteContent", _objNote.transform, "ALL PROGRESS WILL BE LOST !");
        _setting.m_buResetGame = Button("Button_ResetContinue", _objNote.transform, "CONTINUE", out _setting.m_txtNote_Continue);
        Button("Button_ResetCancel", _objNote.transform, () => _setting.HideScreen(_objNote));
        // Closes the whole settings popup rather than a sub-panel.
        Button("Button_SettingClose", t, () => _setting.HideScreen(_setting.gameObject));
        return _setting.gameObject;
    }

    static GameObject Shop(Transform pCanvas)
    {
        // The shop popup has a Gems tab and a Boosts tab. Each TrackIAP.TYLE value from Coin_1 to
        // FreeCoin gets one entry with its own button, gem label and price label.
        Screen_IAP _iap = Add<Screen_IAP>(Hidden(Obj("Screen_IAP", pCanvas)));
        Transform t = _iap.transform;
        _iap.m_imTitle = Obj("Title", t).AddComponent<Image>();
        _iap.m_buBack = Button("Button_IAPBack", t, () => _iap.HidePopup(_iap.gameObject));
        // The tab captions are not kept, hence out _.
        Button("Button_Coins", t, "GEMS", out _, _iap.Button_ShowCoins);
        Button("Button_Boosts", t, "BOOSTS", out _, _iap.Button_ShowBoosts);
        _iap.m_objCOINS = Obj("Coins", t);
        _iap.m_objBOOSTS = Obj("Boosts", t);
        // The loop walks the enum by incrementing, so it needs Coin_1 through FreeCoin to be
        // consecutive. Values from Freeze to Exploision go under Boosts and the rest under Coins;
        // Freeze gets IAP_Freeze with Text_Gem_Freeze and Text_Price_Freeze.
        for (TrackIAP.TYLE e = TrackIAP.TYLE.Coin_1; e <= TrackIAP.TYLE.FreeCoin; e++) {
            Transform _tranPanel = e >= TrackIAP.TYLE.Freeze && e <= TrackIAP.TYLE.Exploision ? _iap.m_objBOOSTS.transform : _iap.m_objCOINS.transform;
            GameObject _obj = Obj("IAP_" + e, _tranPanel);
            TrackIAP _track = _obj.AddComponent<TrackIAP>();
            _track.m_eTyle = e;
            _obj.AddComponent<Image>();
            _obj.AddComponent<Button>().onClick.AddListener(_track.Button_IAP);
            _track.m_txtGem = Label("Text_Gem_" + e, _obj.transform);
            _track.m_txtPrice = Label("Text_Price_" + e, _obj.transform);
        }
        // The success text is made timed and hidden after it is created, so once shown it
        // disappears again 1.5 seconds later.
        _iap.m_txtSeccess = Label("Text_Success", t, "SUCCESS !");
        Hidden(Timed(_iap.m_txtSeccess.gameObject, 1.5f));
        return _iap.gameObject;
    }

    static GameObject Quit(Transform pCanvas)
    {
        // The quit popup's like and quit buttons call Screen_Quit and keep their caption Text; the
        // back button only hides the popup.
        Screen_Quit _quit = Add<Screen_Quit>(Hidden(Obj("Screen_Quit", pCanvas)));
        Transform t = _quit.transform;
        _quit.m_txtContent = Label("Text_QuitContent", t, "DO YOU WANT TO QUIT ?");
        Button("Button_QuitLike", t, "LIKE US", out _quit.m_txtLikeUs, _quit.Button_LikeUs);
        Button("Button_QuitNow", t, "QUIT NOW", out _quit.m_txtQuitNow, _quit.Button_Quit);
        Button("Button_QuitBack", t, () => _quit.HidePopup(_quit.gameObject));
        return _quit.gameObject;
    }

    static GameObject Spin(Transform pCanvas)
    {
        // The needle is a plain transform; the spin button calls ButtonSpin and has two labels,
        // its caption and its price.
        Screen_Spin _spin = Add<Screen_Spin>(Hidden(Obj("Screen_Spin", pCanvas)));
        Transform t = _spin.transform;
        _spin.m_objSpine = Obj("Needle", t).transform;
        Button _buSpin = Button("Button_SpinWheel", t, _spin.ButtonSpin);
        _spin.m_txtButtonSpin = Label("Text_SpinWheel", _buSpin.transform, "SPIN");
        _spin.m_txtTextOnButtonSpin = Label("Text_SpinPrice", _buSpin.transform);
        Button("Button_SpinBack", t, () => _spin.Bu_Back(_spin.gameObject));
        // Tracks 1, 3, 4 and 5 pay 2, 10, 15 and 50 gems.
        string[] _arrGift = { "2 GEMS", "NOTHING", "10 GEMS", "15 GEMS", "50 GEMS", "NOTHING", "NOTHING", "NOTHING" };
        Text[] _arrText = new Text[8];
        // Each track gets an Image and a label showing its gift. m_arrTrack is indexed, never
        // created, so it must already hold eight slots.
        for (int i = 0; i < 8; i++) {
            _spin.m_arrTrack[i] = Obj("Track_" + (i + 1), t);
            _spin.m_arrTrack[i].AddComponent<Image>();
            _arrText[i] = Label("Text_Track_" + (i + 1), _spin.m_arrTrack[i].transform, _arrGift[i]);
        }
        // The same eight labels also go into one field each, m_txtTrack1 being index 0.
        _spin.m_txtTrack1 = _arrText[0]; _spin.m_txtTrack2 = _arrText[1]; _spin.m_txtTrack3 = _arrText[2]; _spin.m_txtTrack4 = _arrText[3];
        _spin.m_txtTrack5 = _arrText[4]; _spin.m_txtTrack6 = _arrText[5]; _spin.m_txtTrack7 = _arrText[6]; _spin.m_txtTrack8 = _arrText[7];
        return _spin.gameObject;
    }

    static void BuildGameplay()
    {
        // Gameplay builds, in this order, the pool, the status buttons, Main_Gameplay with its
        // prefabs and HUD, the defender picker and the properties popup. The tutorial, TheLevel
        // and skills follow, then the top bar and end screens.
        Camera();
        Services();
        Transform _tranCanvas = Obj("Canvas", null).transform;

        // Every pooled effect comes from Prefabs, which Boot has already built.
        ObjectPolling _pool = Add<ObjectPolling>("ObjectPolling", null);
        _pool.m_preShadowExplosion = Prefabs.ShadowExplosion;
        _pool.m_preFireBullet_Soldier = Prefabs.FireSoldier;
        _pool.m_preFireBullet_Canon = Prefabs.FireCanon;
        _pool.m_preFireBullet_Airplane = Prefabs.FireAirplane;
        _pool.m_preFireBullet_Rocket = Prefabs.FireRocket;
        _pool.m_preCircleDistance = Prefabs.CircleDistance;
        _pool.m_preProperties = Prefabs.Properties;
        _pool.m_preSmockingBuilding = Prefabs.Smoke;
        _pool.m_objEffLevelUp = Prefabs.EffLevelUp;
        _pool.m_preHomeExplosionByAirplane = Prefabs.HomeExplosion;
        _pool.m_objLight = Prefabs.Light;
        _pool.m_objExplosionAirplane = Prefabs.ExplosionAirplane;
        // Five floating texts under the canvas, each hiding itself one second after a show, with
        // its Text on a child.
        _pool.m_arrTextBlood = new GameObject[5];
        for (int i = 0; i < 5; i++) {
            _pool.m_arrTextBlood[i] = Hidden(Timed(Obj("TextBlood_" + (i + 1), _tranCanvas), 1));
            Label("Text_Blood_" + (i + 1), _pool.m_arrTextBlood[i].transform);
        }

        TheGameStatus _status = Add<TheGameStatus>("TheGameStatus", _tranCanvas);
        _status.m_buStartGame = Button("Button_Start", _tranCanvas);
        _status.m_buFastSpeed = Button("Button_Speed", _tranCanvas);
        _status.m_buPause = Button("Button_Pause", _tranCanvas);

        Main_Gameplay _game = Add<Main_Gameplay>("Main_Gameplay", null);
        _game.m_iCurrentWave = -1;
        _game.m_objSoldier = Prefabs.Soldier;
        // Defenders[0] to Defenders[5] go to these six fields in the order listed, so each field
        // gets the defender whose PLAYER_TYPE value is its index.
        _game.m_objPlayerSoldier_1 = Prefabs.Defenders[0];
        _game.m_objPlayerSoldier_2 = Prefabs.Defenders[1];
        _game.m_objPlayerSoldier_3 = Prefabs.Defenders[2];
        _game.m_objPlayerCanon = Prefabs.Defenders[3];
        _game.m_PlayerCanonAirPlane = Prefabs.Defenders[4];
        _game.m_PlayerRockKet = Prefabs.Defenders[5];
        _game.m_objPlayerPos = Prefabs.BuildSpot;
        _game.m_tranGroupEnemy = Obj("GroupEnemy", null).transform;
        _game.m_objCircle = Hidden(Obj("Circle", null));
        _game.m_objCircle.AddComponent<SpriteRenderer>();
        Obj("Land", null).AddComponent<SpriteRenderer>();
        Obj("Sky", null).AddComponent<SpriteRenderer>();
        _game.m_txtHeart = Label("Text_HeartTitle", _tranCanvas, "HEART");
        _game.m_txtCurrentHeart = Label("Text_Heart", _tranCanvas);
        _game.m_txtCoin = Label("Text_CoinTitle", _tranCanvas, "COIN");
        _game.m_txtCurrentCoin = Label("Text_Coin", _tranCanvas);
        _game.m_txtWaveBattle = Label("Text_WaveTitle", _tranCanvas, "WAVE");
        _game.m_txtWave = Label("Text_Wave", _tranCanvas);
        // The pause object belongs to TheGameStatus while its label belongs to Main_Gameplay.
        _status.m_objTextPause = Hidden(Obj("Pause", _tranCanvas));
        _game.m_txtPause = Label("Text_Pause", _status.m_objTextPause.transform, "PAUSE");
        // The wave board hides itself two seconds after each show.
        _game.m_objBoardWave = Hidden(Timed(Obj("BoardWave", _tranCanvas), 2));
        _game.m_txtBoardWave = Label("Text_BoardWave", _game.m_objBoardWave.transform);

        // The defender picker hides itself five seconds after each show; its six entries follow
        // TheChoosingPlayer.PLAYER_TYPE values 0 to 5.
        _game.m_objGroupPlayer = Hidden(Timed(Obj("GroupPlayer", _tranCanvas), 5));
        // Gem prices by type index, so type 3 costs 5 gems and type 5 costs 10.
        int[] _arrGemPrice = { 2, 2, 3, 5, 7, 10 };
        for (int i = 0; i < 6; i++) {
            TheChoosingPlayer.PLAYER_TYPE _eType = (TheChoosingPlayer.PLAYER_TYPE)i;
            GameObject _obj = Obj("Choose_" + _eType, _game.m_objGroupPlayer.transform);
            TheChoosingPlayer _choose = _obj.AddComponent<TheChoosingPlayer>();
            _choose.m_ePlayerType = _eType;
            _choose.m_iGemPrice = _arrGemPrice[i];
            _obj.AddComponent<Image>();
            // Each entry's button calls its own Buy, and its price label starts empty.
            _obj.AddComponent<Button>().onClick.AddListener(_choose.Buy);
            Label("Text_Price_" + _eType, _obj.transform);
        }

        _game.m_objPopupProperties = Hidden(Obj("PopupProperties", _tranCanvas));
        Transform _tranPopup = _game.m_objPopupProperties.transform;
        _game.m_txtPropertieNamePlayer = Label("Text_NamePlayer", _tranPopup);
        _game.m_imaPropertieBarDam = Obj("BarDam", _tranPopup).AddComponent<Image>();
        // The level-up and sell buttons call Main_Gameplay directly and keep no caption.
        Button("Button_LevelUp", _tranPopup, "", out _, _game.PlayerProperities_LevelUp);
        Button("Button_Sell", _tranPopup, "", out _, _game.PlayerProperities_Sell);
        _game.m_objPopupTutorial = Tutorial(_tranCanvas);
        // TheLevel comes after Main_Gameplay and the popups, with no fields set here.
        Add<TheLevel>("TheLevel", null);

        TheSkillManager _skill = Add<TheSkillManager>("TheSkillManager", _tranCanvas);
        // Each skill button hands its dark overlay Image back into the matching TheSkillManager
        // field; Button_SuperCoin feeds the Exploision fields.
        _skill.m_buSkill_Freeze = SkillButton("Button_Freeze", _tranCanvas, out _skill.m_imageBlackFreeze);
        _skill.m_buSkill_HomeDefense = SkillButton("Button_HomeDefense", _tranCanvas, out _skill.m_imageBlackDefense);
        _skill.m_buSkill_Exploision = SkillButton("Button_SuperCoin", _tranCanvas, out _skill.m_imageBlackExplosion);
        _skill.m_buSkill_A = SkillButton("Button_LevelUpSkill", _tranCanvas, out _skill.m_imageBlackSkillA);
        // The two skill prefabs are the hidden ones from Prefabs.
        _skill.m_objSkillHomeDefense = Prefabs.SkillHomeDefense;
        _skill.m_objSkillLevelUp = Prefabs.SkillLevelUp;
        _skill.m_objScreenSkillIce = Hidden(Obj("Screen_Ice", _tranCanvas));
        _skill.m_imageTextCoin = Obj("TextCoin", _tranCanvas).AddComponent<Image>();
        _skill.m_arrSpriteTextCoin = Sprites("TextCoin", 2);

        // The gameplay bar has no lucky wheel and goes back to level selection; its shop popup is
        // shared with TheGameStatus and the gem shop.
        TheBarTop _bar = Menus(_tranCanvas, TheBarTop.BACK_SCENE.LevelSelection, false);
        _status.m_objIAP = _bar.m_objScreenIAP;
        // GemShop needs the bar's Screen_IAP, so Menus must run before it.
        _status.m_objShop = GemShop(_tranCanvas, _bar.m_objScreenIAP.GetComponent<Screen_IAP>());
        _status.m_objPause = Pause(_tranCanvas);
        _status.m_objWin = Win(_tranCanvas);
        _status.m_objLose = Lose(_tranCanvas);
    }

    // A skill button with its count label and the dark overlay that shows its cool-down.
    static Button SkillButton(string pName, Transform pCanvas, out Image pBlack)
    {
        // The caption Text is built but discarded; only the overlay comes back, through pBlack.
        Button _bu = Button(pName, pCanvas, "", out _);
        pBlack = Obj(pName + "_Black", _bu.transform).AddComponent<Image>();
        return _bu;
    }

    static GameObject Tutorial(Transform pCanvas)
    {
        // The tutorial popup holds four slide sprites and starts on the first; Next, Back and Skip
        // call Screen_Tutorial.
        Screen_Tutorial _tutorial = Add<Screen_Tutorial>(Hidden(Obj("Screen_Tutorial", pCanvas)));
        Transform t = _tutorial.transform;
        _tutorial.m_arrSpriteTutorial = Sprites("Tutorial", 4);
        _tutorial.m_imSprite = Obj("Slide", t).AddComponent<Image>();
        _tutorial.m_imSprite.sprite = _tutorial.m_arrSpriteTutorial[0];
        _tutorial.m_txtContent = Label("Text_Tutorial", t, "HOW TO GET OUR SOLDIERS !");
        Button("Button_Next", t, "NEXT", out _tutorial.m_txtNext, _tutorial.Button_Next);
        Button("Button_Back", t, "BACK", out _tutorial.m_txtBack, _tutorial.Button_Back);
        Button("Button_Skip", t, "SKIP", out _tutorial.m_txtSkip, _tutorial.Button_Skip);
        return _tutorial.gameObject;
    }

    static GameObject GemShop(Transform pCanvas, Screen_IAP pIAP)
    {
        // m_objScreenIAP points at the bar's shop popup; the buy button calls Screen_Shop.Buy and
        // GET GEMS calls ButtonIAP.
        Screen_Shop _shop = Add<Screen_Shop>(Hidden(Obj("Screen_Shop", pCanvas)));
        Transform t = _shop.transform;
        _shop.m_objScreenIAP = pIAP;
        _shop.m_txtContent_1 = Label("Text_ShopContent_1", t, "NOT ENOUGH COINS !");
        _shop.m_txtContent_2 = Label("Text_ShopContent_2", t, "BUY WITH GEMS ?");
        Button("Button_ShopBuy", t, "", out _shop.m_txtButGem, _shop.Buy);
        Button("Button_ShopBack", t, "BACK", out _shop.m_txtBack, () => _shop.HidePopup(_shop.gameObject));
        Button("Button_ShopIAP", t, "GET GEMS", out _, _shop.ButtonIAP);
        return _shop.gameObject;
    }

    static GameObject Pause(Transform pCanvas)
    {
        // The pause buttons reach Screen_Pause with no listeners set here, except Button_Tutorial,
        // which is built but kept in no field.
        Screen_Pause _pause = Add<Screen_Pause>(Hidden(Obj("Screen_Pause", pCanvas)));
        Transform t = _pause.transform;
        _pause.m_txtTitle = Label("Text_PauseTitle", t, "PAUSE");
        _pause.m_buResume = Button("Button_Resume", t, "RESUME", out _pause.m_txtResume);
        _pause.m_buRestart = Button("Button_Restart", t, "RESTART", out _pause.m_txtRestart);
        _pause.m_buLevelSelection = Button("Button_LevelSelection", t, "LEVELS", out _pause.m_txtLevelSelection);
        _pause.m_buMenu = Button("Button_Menu", t, "MENU", out _pause.m_txtMenu);
        _pause.m_buMusic = Button("Button_PauseMusic", t, "", out _pause.m_txtMusic);
        _pause.m_buSound = Button("Button_PauseSound", t, "", out _pause.m_txtSound);
        _pause.m_buTutorial = Button("Button_Tutorial", t, "TUTORIAL", out _);
        return _pause.gameObject;
    }

    static GameObject Win(Transform pCanvas)
    {
        // Three hidden star images, then content labels 1 to 5 in this order: killed, missed, gem
        // title, coin, gem.
        Screen_Win _win = Add<Screen_Win>(Hidden(Obj("Screen_Win", pCanvas)));
        Transform t = _win.transform;
        _win.m_txtTitle = Label("Text_WinTitle", t, "VICTORY");
        _win.m_txtNameWorld = Label("Text_WinPlace", t);
        _win.m_txtLevel = Label("Text_WinLevel", t);
        _win.m_arrObjStar = new GameObject[3];
        for (int i = 0; i < 3; i++) {
            _win.m_arrObjStar[i] = Hidden(Obj("Star_" + (i + 1), t));
            _win.m_arrObjStar[i].AddComponent<Image>();
        }
        _win.m_txtContent_1 = Label("Text_Killed", t);
        _win.m_txtContent_2 = Label("Text_Miss", t);
        _win.m_txtContent_3 = Label("Text_GemTitle", t, "GEMS:");
        _win.m_txtContent_4 = Label("Text_WinCoin", t);
        _win.m_txtContent_5 = Label("Text_WinGem", t);
        _win.m_buRestart = Button("Button_WinRestart", t, "RESTART", out _win.m_txtRestart);
        _win.m_buLevelSelection = Button("Button_WinLevelSelection", t, "LEVELS", out _win.m_txtLevelSelection);
        _win.m_buMenu = Button("Button_WinMenu", t, "MENU", out _win.m_txtMenu);
        return _win.gameObject;
    }

    static GameObject Lose(Transform pCanvas)
    {
        // Lose popup; m_buLevelSelection2 has no caption, and its Note child is left active here,
        // unlike the popups.
        Screen_Lose _lose = Add<Screen_Lose>(Hidden(Obj("Screen_Lose", pCanvas)));
        Transform t = _lose.transform;
        _lose.m_txtTitle = Label("Text_LoseTitle", t, "DEFEAT");
        _lose.m_txtGetLife_1 = Label("Text_GetLife_1", t, "GET MORE HEARTS ?");
        _lose.m_txtGetLife_2 = Label("Text_GetLife_2", t, "OR WATCH A VIDEO");
        _lose.m_buRestart = Button("Button_LoseRestart", t, "RESTART", out _lose.m_txtRestart);
        _lose.m_buLevelSelection = Button("Button_LoseLevelSelection", t, "LEVELS", out _lose.m_txtLevelSelection);
        _lose.m_buLevelSelection2 = Button("Button_LoseLevelSelection2", t);
        _lose.m_buMenu = Button("Button_LoseMenu", t, "MENU", out _lose.m_txtMenu);
        // The watch-video and buy-hearts captions are not kept.
        _lose.m_WathchVideo = Button("Button_WatchVideo", t, "WATCH VIDEO", out _);
        _lose.m_buShowScreenNote = Button("Button_BuyLifeNote", t, "BUY HEARTS", out _);
        _lose.m_objScreenNote = Obj("Note", t);
        Label("Text_Note", _lose.m_objScreenNote.transform);
        _lose.m_buBuyLife = Button("Button_BuyLife", _lose.m_objScreenNote.transform, "", out _);
        return _lose.gameObject;
    }
}
