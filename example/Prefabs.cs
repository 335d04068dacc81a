/*
 * Create fills every public field here and must run before any scene builder reads them, since
 * they stay null until then; Scenes.Boot calls it once per run. Each private builder parents its
 * object to s_tranHolder, so Create sets that field first. Enemies, the level layout and the
 * backgrounds are also handed to Engine.RegisterAsset under string paths. Defenders, effects and
 * skills reach their scripts only through these static fields, which the scene builders copy into
 * script fields.
 */
using UnityEngine;
using UnityEngine.Host;
using static Build;

/// <summary>
/// The prefabs, built in code. They wait under an inactive holder that survives scene loads, so
/// that only their clones run. Those that the scripts load by path are registered as Resources.
/// </summary>
public static class Prefabs
{
    /// <summary>
    /// Filled by Create and read by the scene builders. Among the enemies only Soldier is kept in a
    /// field; the tanks, cars and airplanes are reachable only through their registered paths.
    /// </summary>
    public static GameObject Music, Sound, Soldier, BuildSpot, SkillHomeDefense, SkillLevelUp;
    public static GameObject ShadowExplosion, FireSoldier, FireCanon, FireAirplane, FireRocket, CircleDistance;
    public static GameObject Properties, Smoke, EffLevelUp, HomeExplosion, Light, ExplosionAirplane;
    /// <summary>
    /// Indexed by the ThePlayer.PLAYER_TYPE value cast to int, 0 to 5; BuildGameplay hands them out
    /// in that order.
    /// </summary>
    public static GameObject[] Defenders = new GameObject[6];

    /// <summary>
    /// Parent for every prefab built below; set at the start of Create, so the private builders
    /// must run after that.
    /// </summary>
    static Transform s_tranHolder;

    /// <summary>
    /// The build spots of the level layout, in world units.
    /// </summary>
    public static readonly Vector2[] SPOTS = { new Vector2(-5, 0.5f), new Vector2(-1, 1.5f), new Vector2(2, -1.5f), new Vector2(4, 1.5f), new Vector2(-7, -1) };

    /// <summary>
    /// Order matters: the holder comes first, the Sound prefab before its extra child sources, and
    /// the single Level object before the ninety paths that share it. A second call builds a second
    /// holder and overwrites every field.
    /// </summary>
    public static void Create()
    {
        // Because the holder is inactive, every child is inactive in the hierarchy whatever its
        // own active flag, so Light below stays idle too.
        GameObject _objHolder = Hidden(Obj("Prefabs", null));
        Object.DontDestroyOnLoad(_objHolder);
        s_tranHolder = _objHolder.transform;

        Music = Audio("Music", "isMusic");
        Sound = Audio("Sound", "isSound");
        // Three extra AudioSources as children of the Sound prefab, beside the source that Audio
        // put on its root.
        foreach (string extra in new[] { "SoundExtral_Car", "SoundExtral_Tank", "SoundExtral_Airplane" }) Obj(extra, Sound.transform).AddComponent<AudioSource>();

        Soldier = Enemy("Soldier", TheEnemy.ENEMY_TYPE.Soldier, 100);
        // Enum arithmetic: Tank_1 + i - 1 gives Tank_1 for i = 1 up to Tank_1 + 4 for i = 5, which
        // needs the five tank values to be consecutive in ENEMY_TYPE; the car and airplane loops
        // rely on the same.
        for (int i = 1; i <= 5; i++) Enemy("Tank_" + i, TheEnemy.ENEMY_TYPE.Tank_1 + i - 1, 250);
        // Every car gets EXTRA.BringSoldier; soldiers, tanks and airplanes keep whatever m_eExtra
        // starts as.
        for (int i = 1; i <= 4; i++) Enemy("Car_" + i, TheEnemy.ENEMY_TYPE.Car_1 + i - 1, 150).GetComponent<TheEnemy>().m_eExtra = TheEnemy.EXTRA.BringSoldier;
        // Airplanes overwrite the isEnemy tag that Enemy set, so they carry only isEnemy_Airplane.
        for (int i = 1; i <= 4; i++) Enemy("Airplane_" + i, TheEnemy.ENEMY_TYPE.AirPlane_1 + i - 1, 200).tag = "isEnemy_Airplane";

        // Build-spot prefab with the same tag and scripts as the spots inside the level layout;
        // BuildGameplay gives it to Main_Gameplay as m_objPlayerPos.
        BuildSpot = Obj("PlayerPos", s_tranHolder);
        BuildSpot.tag = "isSoliderPos";
        BuildSpot.AddComponent<SpriteRenderer>();
        BuildSpot.AddComponent<ThePlayerPos>();
        // The cast maps 0 to 5 onto PLAYER_TYPE, so Defenders[i] holds the defender whose type
        // value is i.
        for (int i = 0; i < 6; i++) Defenders[i] = Defender((ThePlayer.PLAYER_TYPE)i);

        // One Level object serves every level: 3 worlds times 30 levels gives 90 paths, all
        // registered to the same GameObject, for example Data/Levels/World_2/Level_17.
        GameObject _objLevel = Level();
        for (int w = 1; w <= 3; w++) {
            for (int l = 1; l <= 30; l++) Engine.RegisterAsset("Data/Levels/World_" + w + "/Level_" + l, _objLevel);
        }
        // Blank named sprites for the background paths BG/1 and BG/Land_1 to BG/Land_5.
        Engine.RegisterAsset("BG/1", new Sprite { name = "BG_1" });
        for (int i = 1; i <= 5; i++) Engine.RegisterAsset("BG/Land_" + i, new Sprite { name = "Land_" + i });

        // Effects and skills come last; they use nothing built above except the holder.
        Effects();
        Skills();
    }

    static GameObject Audio(string pName, string pTag)
    {
        GameObject _obj = Obj(pName, s_tranHolder);
        _obj.tag = pTag;
        _obj.AddComponent<AudioSource>();
        // Add fills only null fields of type Sprite or AudioClip, not arrays, so the three clip
        // arrays are set here with 3, 2 and 3 blank clips.
        TheAudio _audio = Add<TheAudio>(_obj);
        _audio.m_auSoundtrack = Clips(3);
        _audio.m_auSoldierEnemyDie = Clips(2);
        _audio.m_arrSoundExplosion = Clips(3);
        return _obj;
    }

    /// <summary>
    /// Builds one enemy prefab with TheEnemy, whose hit points are pHeart. It adds child objects
    /// for the render, health bar and shadow, then registers the prefab under Prefabs/Em/ plus its
    /// name, so Enemy("Tank_3", ...) becomes Prefabs/Em/Tank_3.
    /// </summary>
    static GameObject Enemy(string pName, TheEnemy.ENEMY_TYPE pType, int pHeart)
    {
        GameObject _obj = Obj(pName, s_tranHolder);
        _obj.tag = "isEnemy";
        // A solid collider, not a trigger, 0.6 by 0.6 units.
        Collider<BoxCollider2D>(_obj, false).size = Vector2.one * 0.6f;
        TheEnemy _enemy = _obj.AddComponent<TheEnemy>();
        _enemy.m_eEnemyType = pType;
        _enemy.m_iHeart = pHeart;
        _enemy.m_vShadow = new Vector2(0.2f, -0.2f);
        // Only the soldier's render child gets a different name and an Animator; the vehicles get
        // a plain SpriteRenderer.
        GameObject _objRender = Obj(pType == TheEnemy.ENEMY_TYPE.Soldier ? "Render_Soldier" : "Render", _obj.transform);
        _objRender.AddComponent<SpriteRenderer>();
        if (pType == TheEnemy.ENEMY_TYPE.Soldier) _objRender.AddComponent<Animator>();
        _enemy.m_tranRender = _objRender.transform;
        // The health bar sits half a unit above the enemy's origin, with its sprite on the child
        // Bar.
        _enemy.m_tranBarHeart = Obj("HealthBar", _obj.transform, 0, 0.5f).transform;
        Obj("Bar", _enemy.m_tranBarHeart).AddComponent<SpriteRenderer>();
        _enemy.m_tranShadow = Obj("Shadow", _obj.transform).transform;
        _enemy.m_tranShadow.gameObject.AddComponent<SpriteRenderer>();
        Engine.RegisterAsset("Prefabs/Em/" + pName, _obj);
        return _obj;
    }

    /// <summary>
    /// Builds one defender named after its enum value, with a solid box and a Rigidbody2D on the
    /// root. ThePlayer gets seven level sprites, a turret child holding the laser and beam, and a
    /// sprite renderer for its level.
    /// </summary>
    static GameObject Defender(ThePlayer.PLAYER_TYPE pType)
    {
        GameObject _obj = Obj(pType.ToString(), s_tranHolder);
        _obj.tag = "isPlayer";
        Collider<BoxCollider2D>(_obj, false);
        _obj.AddComponent<Rigidbody2D>();
        // The child circle of radius 1 is a trigger, separate from the solid box on the root.
        Collider<CircleCollider2D>(Obj("Circle", _obj.transform), true).radius = 1;
        ThePlayer _player = _obj.AddComponent<ThePlayer>();
        // The display name is the enum name in upper case, so Rocket becomes ROCKET.
        _player.m_strNamePlayer = pType.ToString().ToUpper();
        _player.m_ePlayerType = pType;
        _player.m_spLevel = Sprites("Level", 7);
        _player.m_tranPlayer = Obj("Turret", _obj.transform).transform;
        _player.m_tranLaser = Obj("Laser", _player.m_tranPlayer).transform;
        // The beam starts hidden; once shown, its TheTimeLife hides it again after 0.1 seconds.
        _player.m_objBeamBullet = Hidden(Timed(Obj("Beam", _player.m_tranPlayer), 0.1f));
        _player.m_sLevel = Obj("Level", _obj.transform).AddComponent<SpriteRenderer>();
        // The laser soldier's beam sounds as it shows.
        if (pType == ThePlayer.PLAYER_TYPE.Soldier_1) _player.m_objBeamBullet.GetComponent<TheTimeLife>().pThePlayer = _player;
        // Only the Rocket defender gets a hidden rocket child, whose damage starts at
        // TheGameConfig.DAM_ROCKET_LEVEL_1.
        if (pType == ThePlayer.PLAYER_TYPE.Rocket) {
            _player.m_objRocket = Hidden(Obj("Rocket", _obj.transform));
            _player.m_objRocket.AddComponent<TheRocket>().m_iDam = TheGameConfig.DAM_ROCKET_LEVEL_1;
        }
        return _obj;
    }

    /// <summary>
    /// Builds the single level layout: the background, the home at (7, 0), three roads and one spot
    /// per SPOTS entry. The two ground roads end at the home's position and the air road passes
    /// through it.
    /// </summary>
    static GameObject Level()
    {
        GameObject _obj = Obj("Level", s_tranHolder);
        ThePrefabLevel _level = _obj.AddComponent<ThePrefabLevel>();
        // Two ground roads and six waves. The chained assignment switches on four enemy kinds:
        // Soldier, Tank_1, Car_1 and Airplane_1.
        _level.m_iNumOfRoad = 2;
        _level.m_iNumOfWave = 6;
        _level.m_bSoldier = _level.m_bTank_1 = _level.m_bCar_1 = _level.m_bAirplane_1 = true;

        GameObject _objBackground = Obj("Background", _obj.transform);
        // z = 10 places the background farther from the cameras, which sit at z = -10, than
        // everything else at z = 0.
        _objBackground.transform.localPosition = new Vector3(0, 0, 10);
        _objBackground.tag = "isBackground";
        _objBackground.AddComponent<SpriteRenderer>();
        // 18 by 10 units, the same size as the level-up skill's trigger.
        Collider<BoxCollider2D>(_objBackground, false).size = new Vector2(18, 10);

        GameObject _objHome = Obj("Home", _obj.transform, 7, 0);
        _objHome.tag = "isHome";
        _objHome.AddComponent<TheHomeOfLevel>();
        // A trigger, 2 by 2 units, centred on (7, 0).
        Collider<BoxCollider2D>(_objHome, true).size = new Vector2(2, 2);

        // Road takes x, y pairs: Road_1 runs through (-9, 2.5), (-3, 2.5), (-3, 0) and (7, 0).
        Road("Road_1", "isRoad_1", _obj.transform, -9, 2.5f, -3, 2.5f, -3, 0, 7, 0);
        Road("Road_2", "isRoad_2", _obj.transform, -9, -2.5f, 0, -2.5f, 0, 0, 7, 0);
        Road("Road_Air", "isRoad_Air", _obj.transform, -9, 4, 7, 0, 9.5f, -1);
        // Spots are numbered from 1 and placed at the SPOTS coordinates relative to the level
        // object.
        for (int i = 0; i < SPOTS.Length; i++) {
            GameObject _objSpot = Obj("Spot_" + (i + 1), _obj.transform, SPOTS[i].x, SPOTS[i].y);
            _objSpot.tag = "isSoliderPos";
            _objSpot.AddComponent<SpriteRenderer>();
            _objSpot.AddComponent<ThePlayerPos>();
        }
        return _obj;
    }

    /// <summary>
    /// pPoints holds x, y pairs, so it needs an even count. Each pair becomes a child Point_n at
    /// that local position, numbered from 1; the pair at index 4 becomes Point_3.
    /// </summary>
    static void Road(string pName, string pTag, Transform pLevel, params float[] pPoints)
    {
        GameObject _obj = Obj(pName, pLevel);
        _obj.tag = pTag;
        _obj.AddComponent<isRoad>();
        for (int i = 0; i < pPoints.Length; i += 2) Obj("Point_" + (i / 2 + 1), _obj.transform, pPoints[i], pPoints[i + 1]);
    }

    // What ObjectPolling pools: each hides itself again when done.
    static void Effects()
    {
        ShadowExplosion = Hidden(Obj("ShadowExplosion", s_tranHolder));
        ShadowExplosion.AddComponent<SpriteRenderer>();
        ShadowExplosion.AddComponent<ExplosionShadow>();
        // The four bullet fires and the airplane explosion get CFX_ShurikenThreadFix; the level-up
        // and home explosion effects do not.
        FireSoldier = Hidden(Particles("FireBullet_Soldier", s_tranHolder, true));
        FireCanon = Hidden(Particles("FireBullet_Canon", s_tranHolder, true));
        FireAirplane = Hidden(Particles("FireBullet_Airplane", s_tranHolder, true));
        FireRocket = Hidden(Particles("FireBullet_Rocket", s_tranHolder, true));
        ExplosionAirplane = Hidden(Particles("ExplosionAirplane", s_tranHolder, true));
        EffLevelUp = Hidden(Particles("EffLevelUp", s_tranHolder, false));
        HomeExplosion = Hidden(Particles("HomeExplosionByAirplane", s_tranHolder, false));
        // CircleDistance runs ModuleAboutTranform in Color mode at speed 1.
        CircleDistance = Hidden(Obj("CircleDistance", s_tranHolder));
        CircleDistance.AddComponent<SpriteRenderer>();
        ModuleAboutTranform _fade = CircleDistance.AddComponent<ModuleAboutTranform>();
        _fade.m_eTyleTranform = ModuleAboutTranform.TYLE_TRANFORM.Color;
        _fade.m_fSetSpeed = 1;
        Properties = Hidden(Obj("Properties", s_tranHolder));
        Obj("Range", Properties.transform).AddComponent<SpriteRenderer>();
        // The smoke hides itself again one second after each show.
        Smoke = Hidden(Timed(Obj("SmockingBuilding", s_tranHolder), 1));
        // Light is the only effect left active on its own, and it spins through
        // ModuleAboutTranform in Rotation mode.
        Light = Obj("Light", s_tranHolder);
        Light.AddComponent<SpriteRenderer>();
        ModuleAboutTranform _spin = Light.AddComponent<ModuleAboutTranform>();
        _spin.m_eTyleTranform = ModuleAboutTranform.TYLE_TRANFORM.Rotation;
        _spin.m_fSetSpeed = 1;
    }

    /// <summary>
    /// Builds the two skill prefabs. The first is a hidden home-defense trigger of radius 3 with
    /// three hidden child explosions. The second is an 18 by 10 level-up trigger that hides itself
    /// half a second after being shown.
    /// </summary>
    static void Skills()
    {
        SkillHomeDefense = Hidden(Obj("Skill_HomeDefense", s_tranHolder));
        Collider<CircleCollider2D>(SkillHomeDefense, true).radius = 3;
        Skill_HomeDefense _defense = SkillHomeDefense.AddComponent<Skill_HomeDefense>();
        _defense.m_arrExplosion = new GameObject[3];
        for (int i = 0; i < 3; i++) _defense.m_arrExplosion[i] = Hidden(Particles("Explosion_" + (i + 1), SkillHomeDefense.transform, false));

        SkillLevelUp = Hidden(Timed(Obj("Skill_LevelUp", s_tranHolder), 0.5f));
        Collider<BoxCollider2D>(SkillLevelUp, true).size = new Vector2(18, 10);
        SkillLevelUp.AddComponent<Skill_LevelUp>();
    }
}
