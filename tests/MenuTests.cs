/*
 * Drives the menu scenes end to end through the GameTest harness. Each test reaches a scene, feeds
 * scripted clicks, taps, swipes and waits through Do, and then checks the scene name, on-screen
 * text, saved PlayerPrefs, the gem balance and lines counted in the harness log by Count.
 * ToWorldSelection starts most tests on the world map with 10 gems. After each SaveStars call, the
 * test loads a scene before reading the effect of the saved result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Host;
using UnityEngine.Purchasing;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void Start_writes_the_edition_shows_its_logo_copies_the_data_and_opens_the_worlds()
    {
        // Booting an edition sets the shared constants and the splash logo, so the later boot must
        // replace every value the first one set.
        Scenes.Boot(PlatformManager.PLATFORM_MANAGER.ANDROID_ToyWar);
        Assert.Equal("com.towerdefense.toywar", TheConstDefine.GAME_BUNDLE_ID);
        Assert.Equal("https://play.google.com/store/apps/details?id=com.towerdefense.toywar", TheConstDefine.LINK_GOOGLE_PLAY);
        Assert.Equal("Towerdefense.packcoin.6", ThePriceConfig.ID_IN_APP_PRODUCT_PACK_6);
        Assert.Equal("m_spriLogoSyraTra", Scenes.Splash.m_imLogoSlash.sprite.name);

        Scenes.Boot(PlatformManager.PLATFORM_MANAGER.ANDROID_RealCombat);
        Assert.Equal("td.coin1", ThePriceConfig.ID_IN_APP_PRODUCT_PACK_1);
        Assert.Equal("m_spriLogoSoldatia", Scenes.Splash.m_imLogoSlash.sprite.name);
        Assert.Equal("Menu", Engine.SceneName);
        // One user data file is copied for each of the six worlds before the menu moves on.
        for (int i = 1; i <= 6; i++) Assert.True(File.Exists(Path.Combine(DATA, "UserData_" + i + ".xml")));
        // The menu holds for more than 4.5 seconds and less than 5.5, and then loads world
        // selection on its own.
        Do("wait 4.5");
        Assert.Equal("Menu", Engine.SceneName);
        Do("wait 1");
        Assert.Equal("WorldSelection", Engine.SceneName);
    }

    [Fact]
    public void World_selection_saves_the_difficulty_counts_stars_unlocks_worlds_and_opens_levels()
    {
        ToWorldSelection();
        // The interstitial is counted once here, and the same count of one after a reload shows it
        // is not shown again on return.
        Assert.Equal(1, Count("interstitial shown"));
        Do("click Button_Hard");
        // Hard is saved as difficulty 2, and only the chosen button gets the tick sprite.
        Assert.Equal(2, PlayerPrefs.GetInt("GameDiffcult"));
        Assert.Equal("m_sTick", SpriteOf("Button_Hard"));
        Assert.Equal("m_sNoTick", SpriteOf("Button_Easy"));
        // World 2 is still locked, so the click keeps the scene.
        Do("click Image_World_2");
        Assert.Equal("WorldSelection", Engine.SceneName);

        // The last level of a world unlocks the next one.
        SaveStars(0, 29, 3);
        // Back returns to the menu, which reloads world selection after about five seconds, so the
        // saved stars are read again.
        Do("click Button_TopBack", "wait 6");
        Assert.Equal("3 / 90", TextOf("Text_Stars_1"));
        Assert.True(Find("Image_World_2").GetComponent<TheWorldSelec>().m_bUnlock);
        Assert.False(Find("Image_World_3").GetComponent<TheWorldSelec>().m_bUnlock);
        Assert.Equal(1, Count("interstitial shown"));
        // One star on the last level of world 2 is enough to unlock world 3.
        SaveStars(1, 29, 1);
        Do("click Button_TopBack", "wait 6");
        Assert.True(Find("Image_World_3").GetComponent<TheWorldSelec>().m_bUnlock);
        Do("click Image_World_2");
        Assert.Equal("LevelSelection", Engine.SceneName);
        // The world index is zero-based, so the second world is 1.
        Assert.Equal(1, TheIndexLevelManager.INDEX_WORKD);
    }

    [Fact]
    public void Daily_gift_opens_once_a_day_and_grants_its_gems_after_the_message()
    {
        ToWorldSelection();
        Assert.True(Shown("Screen_DailyGift"));
        // The three clicks, one of them after a one second wait, end in a single grant: the gems
        // below rise by one amount only.
        Do("click Button_Gift_2", "wait 1", "click Button_Gift_1", "click Button_Gift_2");
        string _strMessage = TextOf("Text_Message");
        Assert.Matches("^You get (5|10|15) GEMS!$", _strMessage);
        // The gems are not added while the message shows. They arrive a second later.
        Assert.Equal(10, Gems);
        Do("wait 1");
        // The third word of the message is the amount, so "You get 10 GEMS!" gives 10 + 10 = 20.
        Assert.Equal(10 + int.Parse(_strMessage.Split(' ')[2]), Gems);
        Assert.Equal(Gems.ToString(), TextOf("Text_Gem"));
        Do("wait 2");
        Assert.False(Shown("Screen_DailyGift"));
        Assert.Equal(10 + int.Parse(_strMessage.Split(' ')[2]), Gems);
        // After the reload the gift stays closed on the same day.
        Do("click Button_TopBack", "wait 6");
        Assert.False(Shown("Screen_DailyGift"));
    }

    [Fact]
    public void Level_selection_shows_stars_unlocks_the_next_level_swipes_and_opens_a_level()
    {
        ToWorldSelection();
        // Stars 3 and 1 on the first two levels give the total of 4.
        SaveStars(0, 0, 3, 2);
        SaveStars(0, 1, 1, 1);
        Do("click Image_World_1", "wait 1");
        Assert.Equal("Current Stars: 4 / 90.", TextOf("Text_TotalStar"));
        // Level_1 shows its three stars. Level_3 follows a finished level and gets the open
        // sprite, while Level_4 stays at the locked sprite 0.
        Assert.Equal("ButtonLevel_3", Find("Level_1").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("Difficult_1", Find("Level_1").transform.FindChild("Dif").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("ButtonLevel_4", Find("Level_3").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("ButtonLevel_0", Find("Level_4").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("16", Find("Number_16").GetComponent<TextMesh>().text);

        // A leftward swipe moves the camera one page of 20 units, and a swipe the other way brings
        // it back to 0.
        Do("swipe 3 0 0 0", "wait 1");
        Assert.Equal(20, Camera.main.transform.position.x, 2);
        Do("swipe 20 0 23 0", "wait 1");
        Assert.Equal(0, Camera.main.transform.position.x, 2);
        // With the camera back at 0, the tap at x 3 opens nothing, while the tap at x 0 opens the
        // level with index 2.
        Do("tap 3 2.5", "wait 0.5");
        Assert.Equal("LevelSelection", Engine.SceneName);
        Do("tap 0 2.5");
        Assert.Equal("Gameplay", Engine.SceneName);
        Assert.Equal(2, TheIndexLevelManager.INDEX_LEVEL);
    }

    [Fact]
    public void Top_bar_shows_the_gems_opens_its_popups_and_links_and_goes_back()
    {
        ToWorldSelection();
        Assert.Equal("10", TextOf("Text_Gem"));
        // Each row holds the button that opens a popup, the popup, and the button that closes it.
        string[,] _arrPopup = { { "Button_AddGem", "Screen_IAP", "Button_IAPBack" }, { "Button_LuckyWheel", "Screen_Spin", "Button_SpinBack" },
            { "Button_Setting", "Screen_Setting", "Button_SettingClose" }, { "Button_Quit", "Screen_Quit", "Button_QuitBack" } };
        for (int i = 0; i < 4; i++) {
            Do("click " + _arrPopup[i, 0]);
            Assert.True(Shown(_arrPopup[i, 1]));
            Do("click " + _arrPopup[i, 2]);
            Assert.False(Shown(_arrPopup[i, 1]));
        }
        Do("click Button_Facebook", "click Button_Like", "click Button_More");
        // The share link carries the escaped store link as its query value. Each of the three
        // links is opened exactly once.
        Assert.Equal(1, Count("OpenURL: https://www.facebook.com/sharer/sharer.php?u=" + Uri.EscapeDataString(TheConstDefine.LINK_GOOGLE_PLAY)));
        Assert.Equal(1, Count("OpenURL: " + TheConstDefine.LINK_GOOGLE_PLAY));
        Assert.Equal(1, Count("OpenURL: " + TheConstDefine.LINK_MORE_GAME));
        Do("click Button_TopBack");
        Assert.Equal("Menu", Engine.SceneName);
    }

    [Fact]
    public void Lucky_wheel_takes_gems_pays_by_its_resting_angle_and_sends_the_short_to_the_shop()
    {
        ToWorldSelection();
        Do("click Button_LuckyWheel", "click Button_SpinWheel");
        // A spin costs 5 of the 10 gems.
        Assert.Equal(5, Gems);
        Do("wait 20");
        // Each of the eight sectors spans 45 degrees. A needle resting at 100 degrees gives sector
        // 2, which lights Track_3 and pays 10, ending at 15 gems.
        int _iTrack = (int)(Find("Needle").transform.eulerAngles.z / 45);
        int[] _arrPay = { 2, 0, 10, 15, 50, 0, 0, 0 };
        Assert.Equal(1.3f, Find("Track_" + (_iTrack + 1)).transform.localScale.x, 3);
        Assert.Equal(5 + _arrPay[_iTrack], Gems);

        // With fewer gems than the 5 a spin costs, the spin sends the player to the coin tab of
        // the shop and takes nothing.
        TheCoinAndGem.Instance.GEM_USER = 4;
        Do("click Button_SpinWheel");
        Assert.True(Shown("Screen_IAP"));
        Assert.True(Shown("Coins"));
        Assert.Equal(4, TheCoinAndGem.Instance.GEM_USER);
    }

    [Fact]
    public void Gem_shop_switches_tabs_sells_skills_for_gems_and_gives_gems_for_a_video()
    {
        ToWorldSelection();
        Do("click Button_AddGem");
        Assert.True(Shown("Coins"));
        Do("click Button_Boosts");
        Assert.True(Shown("Boosts"));
        Assert.False(Shown("Coins"));
        Do("click IAP_Freeze");
        // Freeze costs 6 of the 10 gems and adds to the saved skill count.
        Assert.Equal(4, Gems);
        Assert.Equal(4, PlayerPrefs.GetInt("SkillFreeze"));
        Assert.Equal("4 + 2", TextOf("Text_Price_Freeze"));
        Assert.True(Shown("Text_Success"));
        // With 4 gems left the purchase fails, and the shop switches back to the coin tab.
        Do("click IAP_Freeze");
        Assert.Equal(4, Gems);
        Assert.True(Shown("Coins"));
        // The video reward adds 10 gems and updates the counter at once.
        Do("click IAP_FreeCoin");
        Assert.Equal(14, Gems);
        Assert.Equal("14", TextOf("Text_Gem"));
    }

    [Fact]
    public void Coin_packs_go_to_the_store_which_answers_unpaid_until_a_test_completes_one()
    {
        ToWorldSelection();
        for (int i = 1; i <= 6; i++) Assert.NotNull(Store.Current.products.WithID("td.coin" + i));
        Do("click Button_AddGem", "click IAP_Coin_3");
        // The store declines every purchase until a test completes one, so the gems stay at 10.
        Assert.Equal(1, Count("PurchaseFailureReason: PaymentDeclined"));
        Assert.Equal(10, Gems);
        Store.Current.CompleteForTest("td.coin3");
        // Completing the third pack adds 400 gems.
        Assert.Equal(410, Gems);
        Assert.Equal("410", TextOf("Text_Gem"));
    }

    [Fact]
    public void Settings_toggles_mute_and_are_saved_and_reset_clears_the_progress()
    {
        ToWorldSelection();
        Do("click Button_Setting");
        Assert.Equal("Music on", TextOf("Button_Music_Text"));
        Do("click Button_Music", "click Button_Sound");
        Assert.Equal("Music off", TextOf("Button_Music_Text"));
        Assert.Equal("Sound off", TextOf("Button_Sound_Text"));
        Assert.True(TheAudio.Instance_Mu.isMute());
        Assert.Equal(0, PlayerPrefs.GetInt("Music"));
        Assert.Equal(0, PlayerPrefs.GetInt("Sound"));

        // Reloading restores the mute state from the saved prefs.
        ToWorldSelection();
        Assert.True(TheAudio.Instance_Mu.isMute());
        Assert.True(TheAudio.Instance_So.isMute());
        SaveStars(0, 0, 3);
        // Reset returns to the menu with the first-time flag cleared. After the reload the stars
        // are gone and music plays again.
        Do("click Button_Setting", "click Button_ResetGame", "click Button_ResetContinue");
        Assert.Equal("Menu", Engine.SceneName);
        Assert.Equal(0, PlayerPrefs.GetInt("FirstTime"));
        Do("wait 6");
        Assert.Equal("0 / 90", TextOf("Text_Stars_1"));
        Assert.False(TheAudio.Instance_Mu.isMute());
    }

    [Fact]
    public void Quit_ends_the_run_and_its_like_button_opens_the_store_page()
    {
        ToWorldSelection();
        Do("click Button_Quit", "click Button_QuitLike");
        Assert.Equal(1, Count("OpenURL: " + TheConstDefine.LINK_GOOGLE_PLAY));
        // The like button only opens the store page. The run ends on QuitNow.
        Assert.False(Engine.Quitting);
        Do("click Button_QuitNow");
        Assert.True(Engine.Quitting);
    }
}
