/*
 * Checks the numeric rules behind the menu and gameplay scenes, each at its boundaries. These are
 * star grades from hearts left, the split of waves among roads, enemy health scaling, death at
 * zero health, the daily gift's date test, the wheel's sectors and popups blocking level taps.
 * Some tests change state before the scene reads it, by editing a loaded level prefab or writing
 * prefs. One calls the wheel's private GetGift through reflection with a chosen angle.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Host;
using Xunit;

/// <summary>
/// The rules that the jobs rest on, where a fault would slip past the job tests.
/// </summary>
public class RuleTests : GameTest
{
    [Fact]
    public void Stars_follow_the_hearts_left_below_30_and_above_85_percent()
    {
        ToGameplay();
        // Each pair gives hearts left and the expected stars, and the pairs sit on either side of
        // both grade boundaries.
        int[,] _arrCase = { { 20, 1 }, { 21, 2 }, { 59, 2 }, { 60, 3 } };
        for (int i = 0; i < _arrCase.GetLength(0); i++) {
            Game.m_iCurrentHeart = _arrCase[i, 0];
            Assert.Equal(_arrCase[i, 1], Game.GetStar());
        }
    }

    /// <summary>
    /// With 3 roads over 10 waves, each road count holds for 10 / 3 = 3 waves and the leftover wave
    /// keeps the last count. With 5 roads over 3 waves the counts are 1, 0, 0.
    /// </summary>
    [Theory]
    [InlineData(1, 3, new[] { 1, 1, 1 })]
    [InlineData(2, 4, new[] { 1, 1, 2, 2 })]
    [InlineData(3, 10, new[] { 1, 1, 1, 2, 2, 2, 3, 3, 3, 3 })]
    [InlineData(4, 8, new[] { 1, 1, 2, 2, 3, 3, 4, 4 })]
    [InlineData(5, 3, new[] { 1, 0, 0 })]
    public void Roads_open_per_wave_in_equal_shares_of_the_waves(int pRoads, int pWaves, int[] pExpected)
    {
        ToWorldSelection();
        // The prefab asset is edited before the level opens, so the level is built with the test's
        // roads and waves.
        ThePrefabLevel _level = Resources.Load<GameObject>("Data/Levels/World_1/Level_1").GetComponent<ThePrefabLevel>();
        _level.m_iNumOfRoad = pRoads;
        _level.m_iNumOfWave = pWaves;
        OpenLevel1();
        Assert.Equal(pExpected, Game.m_thePrefabLevel.m_arrNumOfRoadOnWave);
        Assert.Equal(pRoads, Game.m_thePrefabLevel.m_arrRoadFullCheck.Length);
    }

    [Fact]
    public void Enemy_health_adds_the_wave_step_then_the_difficulty_truncating_each_step()
    {
        ToWorldSelection();
        Do("click Button_Normal");
        OpenLevel1();
        Do("click Button_Start", "wait 1");
        // Clearing the first wave brings the second, on one road.
        foreach (TheEnemy e in All<TheEnemy>()) e.gameObject.SetActive(false);
        Do("wait 1");
        TheEnemy[] _arrWave = All<TheEnemy>();
        Assert.NotEmpty(_arrWave);
        foreach (TheEnemy e in _arrWave) {
            // Each type's base health plus its second-wave step. A soldier has 100 + 70 = 170, and
            // Normal adds (int)(170 * 0.6) = 102 for 272.
            int _iBase = e.m_eEnemyType == TheEnemy.ENEMY_TYPE.Soldier ? 100 + 70 : e.m_eEnemyType == TheEnemy.ENEMY_TYPE.Car_1 ? 150 + 85 : e.m_eEnemyType == TheEnemy.ENEMY_TYPE.Tank_1 ? 250 + 85 : 200 + 95;
            Assert.Equal(_iBase + (int)(_iBase * 0.6f), e.m_iHeart);
        }
    }

    [Fact]
    public void An_enemy_dies_when_a_hit_leaves_it_zero_health()
    {
        ToGameplay();
        Do("click Button_Start", "wait 1");
        TheEnemy _enemy = All<TheEnemy>()[0];
        // Half of a 150-health soldier halves the health bar.
        _enemy.HitButllet(75);
        Assert.Equal(0.5f, _enemy.m_tranBarHeart.GetChild(0).localScale.x);
        Assert.True(_enemy.gameObject.activeSelf);
        _enemy.HitButllet(75);
        Assert.False(_enemy.gameObject.activeSelf);
        Assert.Equal(1, Game.m_iKilled);
        // Coins are 180 plus the soldier's price.
        Assert.Equal(180 + TheEnemyConfig.PRICE_ENEMY_OF_SOLIDER, Game.m_iCurrentCoin);
    }

    // The saved date's fields are each compared with today's on their own.
    [Theory]
    [InlineData(0, 0, 0, false)]
    [InlineData(0, 0, 1, false)]
    [InlineData(0, 0, -1, true)]
    [InlineData(0, -1, 20, true)]
    [InlineData(-1, 11, 40, true)]
    public void The_daily_gift_opens_when_a_field_of_today_passes_the_saved_one(int pYear, int pMonth, int pDay, bool pOpen)
    {
        // Fields are offset one by one, so stored values can leave the calendar's range, such as a
        // month of 13.
        DateTime _today = DateTime.UtcNow;
        PlayerPrefs.SetInt("year", _today.Year + pYear);
        PlayerPrefs.SetInt("month", _today.Month + pMonth);
        PlayerPrefs.SetInt("day", _today.Day + pDay);
        PlayerPrefs.Save();
        ToWorldSelection();
        Assert.Equal(pOpen, Shown("Screen_DailyGift"));
    }

    [Theory]
    [InlineData(44.9f, 1, 2)]
    [InlineData(45f, 2, 0)]
    [InlineData(134.9f, 3, 10)]
    [InlineData(135f, 4, 15)]
    [InlineData(224.9f, 5, 50)]
    [InlineData(359.9f, 8, 0)]
    public void The_wheel_pays_by_its_45_degree_sector(float pAngle, int pTrack, int pGems)
    {
        ToWorldSelection();
        Do("click Button_LuckyWheel");
        Screen_Spin _spin = Find("Screen_Spin").GetComponent<Screen_Spin>();
        typeof(Screen_Spin).GetMethod("GetGift", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(_spin, new object[] { pAngle });
        // Closed before the gems come.
        Do("click Button_SpinBack", "wait 1.1");
        // The gems still arrive after the screen closes: Track_8 at 359.9 degrees pays 0, and 44.9
        // degrees pays 2 on Track_1.
        Assert.Equal(1.3f, Find("Track_" + pTrack).transform.localScale.x, 3);
        Assert.Equal(10 + pGems, Gems);
    }

    [Fact]
    public void Levels_cannot_be_opened_while_any_top_bar_popup_is_open()
    {
        ToWorldSelection();
        // Closing the shop leaves settings open above it, and the tap is ignored. Once settings
        // close, the same tap opens the level.
        Do("click Image_World_1", "wait 1", "click Button_AddGem", "click Button_Setting", "click Button_IAPBack", "tap -6 2.5");
        Assert.Equal("LevelSelection", Engine.SceneName);
        Do("click Button_SettingClose", "tap -6 2.5");
        Assert.Equal("Gameplay", Engine.SceneName);
    }
}
