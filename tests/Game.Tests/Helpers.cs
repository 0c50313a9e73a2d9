global using System.Linq;
global using Host;
global using UnityEngine;
global using Xunit;
global using GooglePlayGames;
global using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests;

/// <summary>Each test starts from an empty scene, clean preferences and default settings.</summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Engine.Reset();
        MainMenuManager.soundSt = MainMenuManager.SoundSt.On;
        MainMenuManager.vibrationSt = MainMenuManager.VibrationSt.On;
        XpManager.TotalXp = XpManager.currentlevel = XpManager.TargetXpforcurrentlevel = 0;
        PlayGamesPlatform.Instance.Reset();
        PlayGamesPlatform.AccountName = null;
        Social.Active = null;
        GameManager.Score = 0;
    }

    /// <summary>Signs the player in to Play Games under that name.</summary>
    protected static PlayGamesPlatform SignIn(string name = "Ann")
    {
        PlayGamesPlatform.AccountName = name;
        PlayGamesPlatform.Activate();
        Social.localUser.Authenticate(null);
        return PlayGamesPlatform.Instance;
    }

    /// <summary>A new scene object holding a T, under parent if one is given.</summary>
    protected static T Add<T>(string name = null, GameObject parent = null) where T : Component
        => Stage.Make<T>(name ?? typeof(T).Name, parent);

    /// <summary>The main menu as its scene holds it.</summary>
    protected static MainMenuManager Menu()
    {
        var m = Add<MainMenuManager>();
        m.Sound = Add<UnityEngine.UI.Image>("Sound");
        m.Vibration = Add<UnityEngine.UI.Image>("Vibration");
        m.Soundbtn = new[] { new Sprite(), new Sprite() };
        m.Vibrationbtn = new[] { new Sprite(), new Sprite() };
        m.MainMenuSound = Add<AudioSource>("MenuMusic");
        m.AdsManager = m.CurrentAdsManager = new GameObject("Ads");
        m.MainMenuContainer = new GameObject("MainMenu");
        m.SettingsContainer = new GameObject("Settings");
        m.FBSignedIn = new GameObject("SignedIn");
        m.FBSignedOut = new GameObject("SignedOut");
        m.UserName = Add<UnityEngine.UI.Text>("UserName").gameObject;
        return m;
    }

    /// <summary>How many objects of that name the scene holds.</summary>
    protected static int Count(string name) => Object.FindObjectsOfType<Transform>().Count(t => t.name == name);

    /// <summary>A trigger box with that tag at x, y, as a bullet or blast would be.</summary>
    protected static GameObject Hit(string tag, float x, float y, float size = 1f)
    {
        var g = Stage.Make<Transform>(tag, null, x, y).gameObject;
        g.tag = tag;
        Stage.Box(g, size, size, true);
        return g;
    }
}

/// <summary>Tests that play stage 1 as examples/Host builds it.</summary>
public abstract class StageTest : SceneTest
{
    protected readonly Stage S;
    protected StageTest() => S = Stage.Build();
    protected Vector3 PlayerAt => S.Player.transform.position;
}
