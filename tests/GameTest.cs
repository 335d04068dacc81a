using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Host;
using UnityEngine.UI;
using Xunit;

// The engine stand-in keeps global state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays the game through the example host on a fresh data folder, with the commands a
/// user types, and fails if a script threw.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected static readonly string DATA = Path.Combine(Path.GetTempPath(), "TowerDefenseTests");
    protected readonly StringWriter Output = new StringWriter();
    readonly TextWriter m_oldOut = Console.Out;

    static GameTest() { Engine.DataPath = DATA; }

    protected GameTest()
    {
        if (Directory.Exists(DATA)) Directory.Delete(DATA, true);
        Console.SetOut(Output);
        // What a new run of the game starts with.
        Main_WorldSelection.pNumAds = 0;
        Main_Gameplay.m_bShowPopUp = false;
        UnityEngine.Random.Generator = new System.Random(7);
    }

    public void Dispose()
    {
        Console.SetOut(m_oldOut);
        Assert.Equal(0, Engine.ErrorCount);
    }

    protected static void Do(params string[] pCommands)
    {
        foreach (string command in pCommands) Program.Command(command);
    }

    protected static void ToWorldSelection()
    {
        Scenes.Boot(PlatformManager.PLATFORM_MANAGER.ANDROID_RealCombat);
        Do("wait 6");
    }

    // World 1, level 1, past its tutorial.
    protected static void ToGameplay()
    {
        ToWorldSelection();
        OpenLevel1();
    }

    protected static void OpenLevel1() { Do("click Image_World_1", "wait 1", "tap -6 2.5", "wait 1", "click Button_Skip"); }

    // Writes a level's stars and difficulty label through the game's own XML code.
    protected static void SaveStars(int pWorld, int pLevel, int pStars, int pLabel = 0)
    {
        List<int> _listStar = new List<int>(), _listLabel = new List<int>();
        TheLoadXmlManager.LoadStarWorldfromXml(_listStar, pWorld);
        TheLoadXmlManager.LoadLabelDiffcuftfromXml(_listLabel, pWorld);
        _listStar[pLevel] = pStars;
        _listLabel[pLevel] = pLabel;
        TheIndexLevelManager.INDEX_WORKD = pWorld;
        TheLoadXmlManager.SaveStarWorldToXml(_listStar);
        TheLoadXmlManager.SaveLabelDiffcuftToXml(_listLabel);
    }

    // Runs frames until the game reaches the status.
    protected static void PlayUntil(TheGameStatus.GAME_STATUS pStatus)
    {
        for (int i = 0; i < 120 && TheGameStatus.Instance.m_eGamestatus != pStatus; i++) Do("wait 0.5");
        Assert.Equal(pStatus, TheGameStatus.Instance.m_eGamestatus);
    }

    protected static GameObject Find(string pName) { return Engine.AllObjects.FirstOrDefault(o => o.name == pName); }
    protected static string TextOf(string pName) { return Find(pName).GetComponent<Text>().text; }
    protected static bool Shown(string pName) { return Find(pName).activeInHierarchy; }
    protected static T[] All<T>() where T : Component { return Engine.AllObjects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<T>()).Where(c => c != null).ToArray(); }
    protected static string SpriteOf(string pName) { return Find(pName).GetComponent<Image>().sprite.name; }
    protected static int Gems { get { return PlayerPrefs.GetInt("GemUser"); } }
    protected static Main_Gameplay Game { get { return Main_Gameplay.Instance; } }
    protected int Count(string pLine) { return Output.ToString().Split('\n').Count(l => l.Contains(pLine)); }

    // An enemy as Main_Gameplay spawns one, on its road.
    protected static TheEnemy Spawn(string pName, TheEnemy.ROAD pRoad, Vector2 pAt)
    {
        TheEnemy _enemy = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Prefabs/Em/" + pName), pAt, Quaternion.identity).GetComponent<TheEnemy>();
        _enemy.m_eRoad = pRoad;
        return _enemy;
    }
}
