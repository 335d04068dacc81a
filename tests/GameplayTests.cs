/*
 * Plays level 1 of world 1 end to end on top of the shared GameTest setup, so every fact starts
 * from an empty data folder, a seeded random generator and cleared static flags. Most steps are
 * the user's own typed commands ("tap", "click", "wait"); where a check needs frame timing, the
 * test calls Engine.Step itself and inspects state between frames. Tests also reach into game
 * singletons and PlayerPrefs to take shortcuts, such as setting hearts to 1 or gems to 20. They
 * kill enemies outright with HitButllet(100000), which ends waves on demand. Assertions depend on
 * the waits before them, so reordering commands changes what is checked.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Host;
using UnityEngine.UI;
using Xunit;

public class GameplayTests : GameTest
{
    const TheGameStatus.GAME_STATUS PLAYING = TheGameStatus.GAME_STATUS.Playing;

    /// <summary>
    /// Single throws unless exactly one active defender of the type exists, and All skips inactive
    /// objects, so a sold defender can no longer be found here.
    /// </summary>
    static ThePlayer Defender(ThePlayer.PLAYER_TYPE pType) { return All<ThePlayer>().Single(p => p.m_ePlayerType == pType); }

    [Fact]
    public void Start_spawns_the_waves_on_their_roads_and_what_gets_through_costs_hearts()
    {
        ToGameplay();
        Do("click Button_Start", "wait 1");
        // The airplane is spawned by hand far off at (40, 40), so it is counted in the wave but
        // takes a long route and is still alive when the wave is inspected.
        TheEnemy _plane = Spawn("Airplane_1", TheEnemy.ROAD.Road_Air, new Vector2(40, 40));
        Do("wait 0.1");
        TheEnemy[] _arrWave = All<TheEnemy>().Where(e => e != _plane).ToArray();
        Assert.NotEmpty(_arrWave);
        Assert.All(_arrWave, e => Assert.Equal(TheEnemy.ENEMY_TYPE.Soldier, e.m_eEnemyType));
        Assert.All(_arrWave, e => Assert.Equal(TheEnemy.ROAD.Road_1, e.m_eRoad));
        // Easy: base 100, plus half.
        Assert.All(_arrWave, e => Assert.Equal(150, e.m_iHeart));
        // The +1 is the hand-spawned airplane, which joins the wave total alongside the soldiers
        // the Start button spawned.
        Assert.Equal(_arrWave.Length + 1, Game.m_iTotalEnemyOnWave);
        Assert.Equal("1 / 6", TextOf("Text_Wave"));

        // Thirty-nine seconds is enough for the soldiers to reach the end of their road and for
        // the airplane to leave the base.
        Do("wait 39");
        Assert.False(_plane.gameObject.activeSelf);
        Assert.True(Game.m_iMiss >= 2);
        // A soldier costs 1 heart at the end of its road; the airplane 3 as it leaves the base.
        Assert.Equal(70 - (Game.m_iMiss - 1) - 3, Game.m_iCurrentHeart);
        Assert.Equal(Game.m_iCurrentHeart.ToString(), TextOf("Text_Heart"));
    }

    [Fact]
    public void A_build_spot_opens_the_chooser_which_buys_for_coins_or_else_for_gems()
    {
        ToGameplay();
        // The point is a build spot, so tapping it opens the defender chooser instead of doing
        // nothing.
        Do("tap -5 0.5");
        Assert.True(Shown("GroupPlayer"));
        Do("click Choose_Rocket");
        // Nothing else is spent yet, so 80 is what is left of the level's 180 coins after the
        // rocket.
        Assert.Equal(80, Game.m_iCurrentCoin);
        Assert.Equal("80", TextOf("Text_Coin"));
        Assert.Equal(new Vector3(-5, 0.5f, 0), Defender(ThePlayer.PLAYER_TYPE.Rocket).transform.position);
        // Once built on, the spot no longer appears among the active build spots, so it cannot be
        // tapped again.
        Assert.DoesNotContain(All<ThePlayerPos>(), p => p.name == "Spot_1");
        Assert.False(Shown("GroupPlayer"));

        // Three purchases leave 5 coins, too few for the canon, so the chooser falls back to the
        // gem shop priced at 5 gems.
        Do("tap -1 1.5", "click Choose_CanonAirplane", "tap 2 -1.5", "click Choose_Canon");
        Assert.Equal(5, Game.m_iCurrentCoin);
        Assert.True(Shown("Screen_Shop"));
        Assert.Equal("5", TextOf("Button_ShopBuy_Text"));
        Do("click Button_ShopBuy");
        // The run's starting 10 gems drop to 5 while the coins stay untouched.
        Assert.Equal(5, Gems);
        Assert.Equal(5, Game.m_iCurrentCoin);
        Assert.NotNull(Defender(ThePlayer.PLAYER_TYPE.Canon));

        // Too few gems: the gem shop sends to the shop that sells gems.
        Do("tap 4 1.5", "click Choose_Rocket", "click Button_ShopBuy");
        Assert.True(Shown("Screen_IAP"));
        Assert.Equal(5, Gems);
        // Only three defenders exist: the failed gem purchase built nothing on the fourth spot.
        Assert.Equal(3, All<ThePlayer>().Length);
    }

    [Fact]
    public void Defenders_fire_on_their_cool_down_kills_pay_and_the_rocket_flies_and_hits()
    {
        ToGameplay();
        // Soldier and rocket cost 180 - 60 = 120 coins together, which leaves the 60 the coin
        // check below starts from.
        Do("tap -5 0.5", "click Choose_Soldier_1", "tap -1 1.5", "click Choose_Rocket", "click Button_Start");
        ThePlayer _soldier = Defender(ThePlayer.PLAYER_TYPE.Soldier_1);
        List<int> _listHitFrame = new List<int>();
        bool _bRocketFlew = false;
        // At most 45 seconds of frames at 60 a second, stopping as soon as four enemies are dead.
        for (int f = 0; f < 60 * 45 && Game.m_iKilled < 4; f++) {
            // The target and its hearts are read before the step, so a drop of exactly one level-1
            // soldier shot during that frame is logged as a soldier hit.
            TheEnemy _target = _soldier.pEnemy ? _soldier.pEnemy.GetComponent<TheEnemy>() : null;
            int _iHeart = _target ? _target.m_iHeart : 0;
            Engine.Step();
            if (_target && _target.m_iHeart == _iHeart - TheGameConfig.DAM_SOLDIER_LEVEL_1) _listHitFrame.Add(Engine.Frame);
            _bRocketFlew |= All<TheRocket>().Length > 0;
        }
        Assert.True(Game.m_iKilled >= 4);
        // Every kill pays the soldier price no matter which defender made it, so the coins equal
        // the 60 left over plus one price per kill.
        Assert.Equal(60 + TheEnemyConfig.PRICE_ENEMY_OF_SOLIDER * Game.m_iKilled, Game.m_iCurrentCoin);
        Assert.True(_listHitFrame.Count >= 2);
        // Consecutive soldier hits must be at least 60 frames apart, which is the cool-down being
        // checked.
        for (int i = 1; i < _listHitFrame.Count; i++) Assert.True(_listHitFrame[i] - _listHitFrame[i - 1] >= 60);
        Assert.True(_bRocketFlew);
    }

    [Fact]
    public void A_rocket_whose_target_dies_on_the_way_explodes_where_it_was_without_a_second_kill()
    {
        ToGameplay();
        Do("tap -5 0.5", "click Choose_Rocket", "click Button_Start");
        // Steps up to 30 seconds of frames until the rocket defender has launched its first
        // rocket.
        for (int f = 0; f < 60 * 30 && All<TheRocket>().Length == 0; f++) Engine.Step();
        TheRocket _rocket = All<TheRocket>().Single();
        Transform _tranTarget = _rocket.m_tranTarget;
        // The target is killed while the rocket is still in flight.
        _tranTarget.GetComponent<TheEnemy>().HitButllet(100000);
        // The snapshot is taken after the kill, so any difference afterwards could only come from
        // the rocket.
        int _iKilled = Game.m_iKilled, _iCoin = Game.m_iCurrentCoin;
        for (int f = 0; f < 60 * 10 && _rocket.gameObject.activeSelf; f++) Engine.Step();
        Assert.False(_rocket.gameObject.activeSelf);
        // The rocket ends exactly at its dead target's last position, and the unchanged kills and
        // coins show it scored nothing.
        Assert.Equal(_tranTarget.position, _rocket.transform.position);
        Assert.Equal(_iKilled, Game.m_iKilled);
        Assert.Equal(_iCoin, Game.m_iCurrentCoin);
    }

    [Fact]
    public void A_vehicle_that_brings_soldiers_drops_them_where_it_dies()
    {
        ToGameplay();
        TheEnemy _car = Spawn("Car_1", TheEnemy.ROAD.Road_1, new Vector2(3, 3));
        // One short wait lets the car start before its position is read.
        Do("wait 0.1");
        Vector3 _vAt = _car.transform.position;
        _car.HitButllet(100000);
        Do("wait 0.1");
        // The soldiers it drops appear exactly at the car's death position, which is how they are
        // told apart from other enemies.
        TheEnemy[] _arrDropped = All<TheEnemy>().Where(e => e.transform.position == _vAt).ToArray();
        Assert.Equal(4, _arrDropped.Length);
        Assert.All(_arrDropped, e => Assert.Equal(TheEnemy.ROAD.Road_1, e.m_eRoad));
        // No defender is bought in this test, so the level's 180 starting coins plus the car's
        // price is the full total.
        Assert.Equal(180 + TheEnemyConfig.PRICE_ENEMY_OF_CAR_1, Game.m_iCurrentCoin);
    }

    [Fact]
    public void Defenders_level_up_for_coins_or_gems_up_to_level_7_and_sell_for_half()
    {
        ToGameplay();
        // The final tap goes back to the soldier's spot, which now opens its properties popup
        // instead of the chooser.
        Do("tap -5 0.5", "click Choose_Soldier_1", "tap -1 1.5", "click Choose_Rocket", "tap 2 -1.5", "click Choose_Canon", "tap -5 0.5");
        Assert.True(Shown("PopupProperties"));
        Assert.Equal("SOLDIER_1", TextOf("Text_NamePlayer"));
        // Ten is half of the 20 coins the level-1 soldier cost.
        Assert.Equal("10 $", TextOf("Button_Sell_Text"));
        ThePlayer _soldier = Defender(ThePlayer.PLAYER_TYPE.Soldier_1);
        Do("click Button_LevelUp", "click Button_LevelUp");
        Assert.Equal(ThePlayer.LEVEL.Level_3, _soldier.m_eLevel);
        Assert.Equal(TheGameConfig.DAM_SOLDIER_LEVEL_3, _soldier.m_iDamBullet);
        // The two level-ups use up every coin left after the three purchases.
        Assert.Equal(0, Game.m_iCurrentCoin);

        // With no coins left, each of the next three level-ups goes through the gem shop and is
        // bought there.
        for (int i = 0; i < 3; i++) {
            Do("click Button_LevelUp");
            Assert.True(Shown("Screen_Shop"));
            Do("click Button_ShopBuy");
        }
        // The level-up skill reaches the cap while the shop waits: the shop then takes nothing.
        Do("wait 13", "click Button_LevelUp", "click Button_LevelUpSkill", "wait 0.1", "click Button_ShopBuy", "click Button_ShopBack", "tap -5 0.5");
        // The level-up skill supplied the last level, so the shop purchase pending at the cap took
        // nothing.
        Assert.Equal(ThePlayer.LEVEL.Level_7, _soldier.m_eLevel);
        Assert.Equal(7, Gems);
        // A gray level-up button marks the cap, and the click after it opens no shop and changes
        // nothing.
        Assert.Equal(Color.gray, Find("Button_LevelUp").GetComponent<Image>().color);
        Do("click Button_LevelUp");
        Assert.False(Shown("Screen_Shop"));
        Assert.Equal(ThePlayer.LEVEL.Level_7, _soldier.m_eLevel);

        Do("click Button_Sell");
        // The sale still pays 10: half the build price, not counting the seven levels bought.
        Assert.Equal(10, Game.m_iCurrentCoin);
        Assert.False(_soldier.gameObject.activeSelf);
        // Selling puts a new build spot back at the soldier's position.
        Assert.Equal(new Vector3(-5, 0.5f, 0), Find("PlayerPos(Clone)").transform.position);
        // The short wait lets the new spot settle before it is tapped, and the tap opens the
        // chooser again.
        Do("wait 0.1", "tap -5 0.5");
        Assert.True(Shown("GroupPlayer"));
    }

    [Fact]
    public void Skills_spend_a_charge_wait_out_their_cool_down_and_freeze_pay_and_level_up()
    {
        ToGameplay();
        Do("tap -5 0.5", "click Choose_Soldier_1", "click Button_Start", "wait 17");
        TheSkillManager _skill = TheSkillManager.Instance;
        Do("click Button_Freeze");
        // Freezing slows enemies to a factor of 0.3, and 1 means no slowdown.
        Assert.Equal(0.3f, _skill.m_fHeSo_Freeze);
        Assert.True(Shown("Screen_Ice"));
        // One charge is spent, and the count is shown on the button and saved in PlayerPrefs.
        Assert.Equal("1", TextOf("Button_Freeze_Text"));
        Assert.Equal(1, PlayerPrefs.GetInt("SkillFreeze"));
        // After 10.5 more seconds the freeze has ended: the factor is back to 1 and the ice
        // overlay is hidden.
        Do("wait 10.5");
        Assert.Equal(1f, _skill.m_fHeSo_Freeze);
        Assert.False(Shown("Screen_Ice"));

        // The second press comes while the skill is active, and the saved charge count shows that
        // only one charge was spent.
        Do("click Button_SuperCoin", "click Button_SuperCoin");
        Assert.Equal(TheGameConfig.HESO_COIN, _skill.m_iHesoCoin);
        Assert.Equal(1, PlayerPrefs.GetInt("SkillExplosion"));
        int _iCoin = Game.m_iCurrentCoin;
        All<TheEnemy>().First(e => e.m_eEnemyType == TheEnemy.ENEMY_TYPE.Soldier).HitButllet(100000);
        // While the skill is active a kill pays its price times HESO_COIN.
        Assert.Equal(_iCoin + TheEnemyConfig.PRICE_ENEMY_OF_SOLIDER * TheGameConfig.HESO_COIN, Game.m_iCurrentCoin);

        Do("click Button_LevelUpSkill", "wait 0.1");
        Assert.Equal(ThePlayer.LEVEL.Level_2, Defender(ThePlayer.PLAYER_TYPE.Soldier_1).m_eLevel);
        Assert.Equal(1, PlayerPrefs.GetInt("SkillA"));
        // Twenty seconds later the coin multiplier is back to 1 and the level-up effect is hidden.
        Do("wait 20");
        Assert.Equal(1, _skill.m_iHesoCoin);
        Assert.False(_skill.m_objSkillLevelUp.activeSelf);
    }

    [Fact]
    public void Home_defense_destroys_the_enemies_near_home_and_works_again_after_its_cool_down()
    {
        ToGameplay();
        Do("click Button_Start");
        TheEnemy _near = null;
        // Steps frame by frame until some enemy is within 2.5 units of (7, 0), so one is in range
        // when the home defense fires.
        for (int i = 0; i < 60 * 50 && _near == null; i++) {
            Engine.Step();
            _near = All<TheEnemy>().FirstOrDefault(e => Vector2.Distance(e.transform.position, new Vector2(7, 0)) < 2.5f);
        }
        int _iKilled = Game.m_iKilled;
        Do("click Button_HomeDefense", "wait 1.2");
        Assert.False(_near.gameObject.activeSelf);
        // The enemy is removed, but the home defense adds nothing to the kill count.
        Assert.Equal(_iKilled, Game.m_iKilled);
        Do("wait 1");
        GameObject _objDefense = TheSkillManager.Instance.m_objSkillHomeDefense;
        Assert.False(_objDefense.activeSelf);
        // The second use only works after this further wait, and its effect hides itself again 2.5
        // seconds later.
        Do("wait 8.5", "click Button_HomeDefense");
        Assert.True(_objDefense.activeSelf);
        Do("wait 2.5");
        Assert.False(_objDefense.activeSelf);
        // The saved SkillDefense count reads 0 after both uses.
        Assert.Equal(0, PlayerPrefs.GetInt("SkillDefense"));
    }

    [Fact]
    public void A_skill_with_no_charges_left_opens_the_boosts_shop()
    {
        // The prefs are saved before the level loads, so the gameplay scene starts from these
        // values.
        foreach (string key in new[] { "SkillFreeze", "SkillA", "SkillDefense", "SkillExplosion" }) PlayerPrefs.SetInt(key, 0);
        PlayerPrefs.SetInt("FirstTime", 1);
        PlayerPrefs.Save();
        ToGameplay();
        // A plus on the button means there are no charges left.
        Assert.Equal("+", TextOf("Button_Freeze_Text"));
        Do("wait 11", "click Button_Freeze");
        Assert.True(Shown("Screen_IAP"));
        Assert.True(Shown("Boosts"));
    }

    [Fact]
    public void Speed_and_pause_work_while_playing_and_the_pause_menu_leads_on()
    {
        ToGameplay();
        // Before Start the speed button does nothing, so the time scale stays at 1.
        Do("click Button_Speed");
        Assert.Equal(1, Time.timeScale);
        Do("click Button_Start", "click Button_Speed");
        Assert.Equal(2, Time.timeScale);
        Assert.Equal("m_spSpeedFast", SpriteOf("Button_Speed"));
        // The second speed click restores normal speed, and pressing Start during play puts the
        // game back into WaittingUser.
        Do("click Button_Speed", "click Button_Start");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(TheGameStatus.GAME_STATUS.WaittingUser, TheGameStatus.Instance.m_eGamestatus);
        Assert.True(Shown("Pause"));
        Do("click Button_Start", "click Button_Pause");
        // Pausing stops time entirely, and Resume sets it back to 1.
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("Screen_Pause"));
        Do("click Button_PauseMusic", "click Button_PauseSound");
        Assert.Equal("Music off", TextOf("Button_PauseMusic_Text"));
        Assert.Equal("Sound off", TextOf("Button_PauseSound_Text"));
        Assert.True(TheAudio.Instance_Mu.isMute());
        Do("click Button_Tutorial");
        Assert.True(Shown("Screen_Tutorial"));
        Do("click Button_Skip", "click Button_Resume");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("Screen_Pause"));

        Main_Gameplay _game = Game;
        // Restart reloads the Gameplay scene with a new Main_Gameplay and normal time, even though
        // it was chosen from a paused game.
        Do("click Button_Pause", "click Button_Restart");
        Assert.Equal("Gameplay", Engine.SceneName);
        Assert.NotSame(_game, Game);
        Assert.Equal(1, Time.timeScale);
        // The short wait lets the reloaded scene start before its pause button is clicked.
        Do("wait 0.1", "click Button_Pause", "click Button_LevelSelection");
        Assert.Equal("LevelSelection", Engine.SceneName);
        Do("wait 1", "tap -6 2.5", "wait 1", "click Button_Pause", "click Button_Menu");
        Assert.Equal("WorldSelection", Engine.SceneName);
    }

    [Fact]
    public void Winning_saves_the_stars_and_shows_kills_misses_and_the_gems_granted()
    {
        ToGameplay();
        Do("click Button_Start");
        // Each round kills only the enemies that have begun walking, meaning their road list is
        // filled, then waits half a second, for up to 400 rounds.
        for (int i = 0; i < 400 && TheGameStatus.Instance.m_eGamestatus != TheGameStatus.GAME_STATUS.Winning; i++) {
            // Those that have started, and so have their road.
            foreach (TheEnemy e in All<TheEnemy>().Where(e => e.m_listRoad.Count > 0)) e.HitButllet(100000);
            Do("wait 0.5");
        }
        // The win screen appears after a delay, hence the five-second wait.
        Do("wait 5");
        Assert.True(Shown("Screen_Win"));
        Assert.True(Shown("Star_3"));
        Assert.Equal("KILLED: " + Game.m_iKilled, TextOf("Text_Killed"));
        Assert.Equal("MISS: 0", TextOf("Text_Miss"));
        Assert.Equal("0 $", TextOf("Text_WinCoin"));
        // The level pays one gem per 20 coins left and the win coin field shows 0; for example 400
        // coins give 20 gems, which makes 30 with the run's 10.
        Assert.Equal((Game.m_iCurrentCoin / 20).ToString(), TextOf("Text_WinGem"));
        Assert.Equal(10 + Game.m_iCurrentCoin / 20, Gems);
        List<int> _listStar = new List<int>(), _listLabel = new List<int>();
        TheLoadXmlManager.LoadStarWorldfromXml(_listStar, 0);
        TheLoadXmlManager.LoadLabelDiffcuftfromXml(_listLabel, 0);
        Assert.Equal(3, _listStar[0]);
        // The win also saves the difficulty label at index 0, next to the three stars.
        Assert.Equal(1, _listLabel[0]);
    }

    [Fact]
    public void Losing_opens_the_lose_popup_where_gems_or_a_video_buy_hearts()
    {
        ToGameplay();
        Do("click Button_Start");
        // With one heart left, the next enemy to get through loses the game.
        Game.m_iCurrentHeart = 1;
        PlayUntil(TheGameStatus.GAME_STATUS.Losing);
        Assert.True(Shown("Screen_Lose"));
        Do("click Button_BuyLifeNote");
        Assert.Equal("You'll get 50 hearts !", TextOf("Text_Note"));
        Assert.Equal("10", TextOf("Button_BuyLife_Text"));
        TheCoinAndGem.Instance.GEM_USER = 20;
        // The second click must not buy again: of the 20 gems only 10 are spent, and play resumes
        // after the delay with 50 hearts.
        Do("click Button_BuyLife", "click Button_BuyLife", "wait 2.1");
        Assert.Equal(10, Gems);
        Assert.Equal(50, Game.m_iCurrentHeart);
        Assert.Equal(PLAYING, TheGameStatus.Instance.m_eGamestatus);
        Assert.False(Shown("Screen_Lose"));

        // With no gems the buy button opens the gem shop, and backing out leaves the video as the
        // way back.
        TheCoinAndGem.Instance.GEM_USER = 0;
        Game.m_iCurrentHeart = 1;
        PlayUntil(TheGameStatus.GAME_STATUS.Losing);
        Do("click Button_BuyLifeNote", "click Button_BuyLife");
        Assert.True(Shown("Screen_IAP"));
        Do("click Button_IAPBack", "click Button_WatchVideo", "wait 1.1");
        Assert.Equal(TheGameConfig.NUM_LIFE_WHEN_WATCH_VIDEO_REWARD, Game.m_iCurrentHeart);
        Assert.Equal(PLAYING, TheGameStatus.Instance.m_eGamestatus);
        Assert.False(Shown("Screen_Lose"));
    }

    [Fact]
    public void A_game_lost_to_the_last_enemy_of_the_last_wave_stays_lost_until_a_life_is_bought()
    {
        ToGameplay();
        Do("click Button_Start");
        // Clears every enemy except the last one of wave index 5, so that one enemy decides the
        // game.
        for (int i = 0; i < 400 && !(Game.m_iCurrentWave == 5 && Game.m_iTotalEnemyOnWave == 1); i++) {
            foreach (TheEnemy e in All<TheEnemy>().Where(e => e.m_listRoad.Count > 0)) {
                if (Game.m_iCurrentWave < 5 || Game.m_iTotalEnemyOnWave > 1) e.HitButllet(100000);
            }
            Do("wait 0.5");
        }
        Game.m_iCurrentHeart = 1;
        PlayUntil(TheGameStatus.GAME_STATUS.Losing);
        // Two more seconds show the loss holds even though the last enemy is gone: there is no win
        // screen, no WIN event and no saved stars.
        Do("wait 2");
        Assert.Equal(TheGameStatus.GAME_STATUS.Losing, TheGameStatus.Instance.m_eGamestatus);
        Assert.False(Shown("Screen_Win"));
        Assert.Equal(0, Count("Analytics event: WIN"));
        List<int> _listStar = new List<int>();
        TheLoadXmlManager.LoadStarWorldfromXml(_listStar, 0);
        Assert.Equal(0, _listStar[0]);

        Do("click Button_BuyLifeNote", "click Button_BuyLife");
        // Buying a life after that loss lets the same level go on to a win.
        PlayUntil(TheGameStatus.GAME_STATUS.Winning);
    }

    [Fact]
    public void Tutorial_pages_wrap_both_ways_keep_the_last_caption_and_skip()
    {
        ToWorldSelection();
        Do("click Image_World_1", "wait 1", "tap -6 2.5", "wait 1");
        Assert.True(Shown("Screen_Tutorial"));
        Do("click Button_Next");
        Assert.Equal("Tutorial_1", SpriteOf("Slide"));
        Assert.Equal("HOW TO UPGRADE SOLDIERS !", TextOf("Text_Tutorial"));
        // Pages after the second keep the caption of the second.
        Do("click Button_Next", "click Button_Next");
        Assert.Equal("Tutorial_3", SpriteOf("Slide"));
        Assert.Equal("HOW TO UPGRADE SOLDIERS !", TextOf("Text_Tutorial"));
        // Next on the last page wraps to the first page, and Back on the first page wraps to the
        // last.
        Do("click Button_Next");
        Assert.Equal("Tutorial_0", SpriteOf("Slide"));
        Assert.Equal("HOW TO GET OUR SOLDIERS !", TextOf("Text_Tutorial"));
        Do("click Button_Back");
        Assert.Equal("Tutorial_3", SpriteOf("Slide"));
        Do("click Button_Skip");
        Assert.False(Shown("Screen_Tutorial"));
    }

    [Fact]
    public void Ads_show_the_banner_with_pause_and_an_interstitial_on_the_first_visit_and_a_loss()
    {
        ToWorldSelection();
        // Leaving world selection and coming back shows the first interstitial. Count reads the
        // whole output, so each count is cumulative.
        Do("click Button_TopBack", "wait 6");
        Assert.Equal(1, Count("interstitial shown"));
        OpenLevel1();
        Do("click Button_Start", "click Button_Pause");
        // The banner is shown on the first pause, hidden on the first resume and destroyed on the
        // second resume, one line each.
        Assert.Equal(1, Count("banner shown"));
        Do("click Button_Resume");
        Assert.Equal(1, Count("banner hidden"));
        Do("click Button_Pause", "click Button_Resume");
        Assert.Equal(1, Count("banner destroyed"));
        Game.m_iCurrentHeart = 1;
        PlayUntil(TheGameStatus.GAME_STATUS.Losing);
        // The loss shows the second interstitial after a delay.
        Do("wait 1.6");
        Assert.Equal(2, Count("interstitial shown"));
    }

    [Fact]
    public void Audio_plays_the_menu_music_and_a_vehicle_loop_lasts_from_the_first_to_the_last()
    {
        ToWorldSelection();
        Do("wait 1");
        Assert.True(TheAudio.Instance_Mu.m_audioSource.isPlaying);
        Assert.Equal("m_auSoundtrack_Menu", TheAudio.Instance_Mu.m_audioSource.clip.name);
        OpenLevel1();
        // Gameplay plays one of the soundtrack clips instead of the menu music.
        Assert.Contains(TheAudio.Instance_Mu.m_audioSource.clip, TheAudio.Instance_Mu.m_auSoundtrack);
        // Both tanks are spawned far away on different roads so they share the one tank loop
        // source.
        TheEnemy _tank1 = Spawn("Tank_1", TheEnemy.ROAD.Road_1, new Vector2(40, 40)), _tank2 = Spawn("Tank_2", TheEnemy.ROAD.Road_2, new Vector2(40, 40));
        Do("wait 0.1");
        AudioSource _loop = TheAudio.Instance_So.m_audioSound_Tank;
        Assert.True(_loop.isPlaying);
        _tank1.gameObject.SetActive(false);
        // The loop keeps playing while either tank is active and stops only with the last.
        Assert.True(_loop.isPlaying);
        _tank2.gameObject.SetActive(false);
        Assert.False(_loop.isPlaying);
    }

    [Fact]
    public void Effects_hide_or_destroy_themselves_when_done_and_the_loading_overlay_fades_out()
    {
        ToWorldSelection();
        Do("click Image_World_1", "wait 0.5");
        // Halfway through its fade the loading overlay's alpha is about 0.5, checked to one
        // decimal.
        Assert.Equal(0.5f, Find("Screen_Loading").GetComponent<Image>().color.a, 1);
        Do("wait 0.6");
        Assert.Null(Find("Screen_Loading"));

        Do("tap -6 2.5", "wait 1", "click Button_Skip");
        ObjectPolling _pool = ObjectPolling.Instance;
        _pool.ShowShadowExplosion(Vector2.zero, Vector3.one);
        _pool.ShowFireBullet_Soldier(1, Vector2.zero);
        _pool.ShowCircleDistance(Vector2.zero, 2);
        _pool.ShowTextBlood(5);
        GameObject[] _arrShown = { _pool.m_arrShadowExplosion[0], _pool.m_arrFireBullet_Soldier[0], _pool.m_arrCircleDistance[0], _pool.m_arrTextBlood[0] };
        Assert.All(_arrShown, o => Assert.True(o.activeSelf));
        Assert.Equal("- 5", _pool.m_arrTextBlood[0].GetComponentInChildren<Text>().text);
        GameObject _objSpark = new GameObject("Spark");
        _objSpark.AddComponent<CFX_AutoDestructShuriken>();
        // After 1.2 seconds the self-destructing spark is gone, which Unity equality reports as
        // null, and only the shadow explosion is still shown.
        Do("wait 1.2");
        Assert.True(_objSpark == null);
        Assert.True(_arrShown[0].activeSelf);
        Assert.All(_arrShown.Skip(1), o => Assert.False(o.activeSelf));
        Do("wait 2");
        Assert.False(_arrShown[0].activeSelf);
    }

    [Fact]
    public void Demo_camera_orbits_until_stopped_translate_moves_along_its_axis_and_help_unlocks()
    {
        // Starts from an empty engine with no game scene, so only these demo objects run.
        Engine.Reset();
        CFX_Demo_RotateCamera _camera = new GameObject("DemoCamera").AddComponent<CFX_Demo_RotateCamera>();
        _camera.rotationCenter = new GameObject("Centre").transform;
        _camera.transform.position = new Vector3(0, 0, -10);
        CFX_Demo_Translate _mover = new GameObject("Mover").AddComponent<CFX_Demo_Translate>();
        Engine.Run(1);
        // After one second the camera has turned 30 degrees around the centre at radius 10: 10 sin
        // 30 = 5 and 10 cos 30 = 8.66.
        Assert.Equal(-5, _camera.transform.position.x, 1);
        Assert.Equal(-8.66f, _camera.transform.position.z, 1);
        Assert.Equal(30, _mover.transform.position.z, 1);
        // rotating is a static flag, so it is set back to true at once to keep later tests
        // unaffected.
        CFX_Demo_RotateCamera.rotating = false;
        Vector3 _vAt = _camera.transform.position;
        Engine.Run(1);
        CFX_Demo_RotateCamera.rotating = true;
        Assert.Equal(_vAt, _camera.transform.position);

        CFX_InspectorHelp _help = new GameObject("Help").AddComponent<CFX_InspectorHelp>();
        _help.Locked = true;
        // Calls, through reflection, the private method tagged with the "Unlock editing" context
        // menu item, which the editor would run.
        typeof(CFX_InspectorHelp).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic)
            .Single(m => m.GetCustomAttribute<ContextMenu>()?.menuItem == "Unlock editing").Invoke(_help, null);
        Assert.False(_help.Locked);
    }

    [Fact]
    public void Level_waves_load_for_the_current_world_and_level_from_the_shipped_data()
    {
        ToGameplay();
        TheLevel.Instance.LoadLevel();
        Assert.Equal(0, TheLevel.Instance.m_iWorld);
        Assert.Equal(0, TheLevel.Instance.m_iLevel);
        Assert.Equal(1, TheLevel.Instance.m_iNumOfWaveOnThisLevel);
        TheRoad _road = TheLevel.Instance.m_listTheWave[0].m_theRoad[0];
        Assert.Equal("Soldier", _road.m_NameEnemy);
        Assert.Equal(1, _road.m_iIdOfRoad);
        Assert.Equal(5, _road.m_iNumberEnemy);
        // The count covers the whole output, so only one load message has appeared since the run
        // began.
        Assert.Equal(1, Count("Load Level Done !!!"));
    }
}
