/*
 * These tests cover the splash hand-over, XP held in dreamloLeaderBoard, Play Games sign-in with
 * achievements and leaderboard, Facebook login, sharing and likes, and rewarded and banner ads.
 * Server records are written with OnServer and local XP with Local, both under the name given to
 * SignIn, so local and server data can be set up independently. Results are read from PlayerPrefs,
 * PlayGamesPlatform.Instance, FB, Application and Time.timeScale after Engine steps.
 */
using System;
using System.IO;
using System.Reflection;
using Facebook.Unity;
using UnityEngine.Advertisements;
using UnityEngine.Monetization;
using UnityEngine.UI;
using UnityEngine.Video;

namespace Game.Tests;

/// <summary>The splash, cloud XP, Play Games, Facebook and ads, through their stand-ins.</summary>
public class ServiceTests : SceneTest
{
    /// <summary>
    /// Builds an UpdateXp wired to its own dreamloLeaderBoard component.
    /// </summary>
    static UpdateXp Download()
    {
        var update = Add<UpdateXp>();
        update.Datastorage = update.gameObject.AddComponent<dreamloLeaderBoard>();
        return update;
    }

    /// <summary>
    /// The record is written through a separate new board, yet later boards read it back, so the
    /// stored scores are not tied to a single instance.
    /// </summary>
    static void OnServer(string name, int xp, int level) => new dreamloLeaderBoard().AddScore(name, xp, level);

    static void Local(string xp, string level)
    {
        PlayerPrefs.SetString("totalXP", xp);
        PlayerPrefs.SetString("currentLevel", level);
    }

    static (string, string) LocalXp => (PlayerPrefs.GetString("totalXP"), PlayerPrefs.GetString("currentLevel"));

    [Fact]
    public void TheSplashHandsOverOnceItsTimeIsUpAndTheCloudXpIsLoaded()
    {
        Download();
        var splash = Add<autodestroy>("Splash");
        var video = splash.gameObject.AddComponent<VideoPlayer>();
        splash.time = 3f;
        splash.Loading = new GameObject("Loading");
        splash.Loading.SetActive(false);
        // With time set to 3 nothing has happened after 3.9 seconds; by 4.1 seconds scene 1 has
        // loaded, Loading is shown, the video is off and the splash is destroyed.
        Engine.Run(3.9f);
        Assert.Equal((-1, false), (Engine.LoadedScene, splash.Loading.activeSelf));
        Engine.Run(0.2f);
        Assert.Equal((1, true, false), (Engine.LoadedScene, splash.Loading.activeSelf, video.enabled));
        Assert.True(splash == null);
    }

    [Theory]
    [InlineData("Cora", 500, 4, "100", "2", "500", "4")]
    [InlineData("Dan", 50, 1, "100", "2", "100", "2")]
    [InlineData("Newcomer", 0, 0, null, null, "20", "1")]
    public void CloudXpAndLevelReplaceLocalOnesOnlyWhenHigher(string name, int xp, int level, string localXp, string localLevel, string savedXp, string savedLevel)
    {
        SignIn(name);
        // An xp of 0 means that no server record is written.
        if (xp > 0) OnServer(name, xp, level);
        if (localXp != null) Local(localXp, localLevel);
        var update = Download();
        Engine.Step();
        update.LoadXPdata();
        Assert.Equal((savedXp, savedLevel), LocalXp);
        Assert.True(update.LoadingDataCompleted);
    }

    [Fact]
    public void ASignedOutPlayerGetsNoCloudXpAndNoReports()
    {
        // The server record has an empty name, and the platform is activated without signing in,
        // so no record can match and no achievement is reported.
        OnServer("", 900, 9);
        Local("100", "2");
        PlayGamesPlatform.Activate();
        var update = Download();
        Add<GPGManager>();
        Engine.Step();
        update.LoadXPdata();
        Assert.Equal(("100", "2"), LocalXp);
        Assert.Empty(PlayGamesPlatform.Instance.achievements);
    }

    [Fact]
    public void UploadStoresTheLocalXpAndLevelUnderTheSignedInNameOnce()
    {
        SignIn("Eve");
        Local("300", "3");
        var upload = Add<UploadXp>();
        upload.Datastorage = upload.gameObject.AddComponent<dreamloLeaderBoard>();
        Engine.Step();
        // Local XP changes after the first step, yet after a long run the server still holds 300
        // at level 3, so the upload happens once, at start, and is not repeated.
        Local("999", "9");
        Engine.Run(101f, 1f);
        upload.Datastorage.LoadPlayerScore("Eve");
        var score = upload.Datastorage.ToScore2();
        // The level is read back from the record's seconds field.
        Assert.Equal(("Eve", 300, 3), (score.playerName, score.score, score.seconds));
    }

    [Fact]
    public void SignInAtStartThenEachSceneReportsGameStartAndPostsTheSummedScores()
    {
        PlayGamesPlatform.AccountName = "Fay";
        Add<GPGsignIn>();
        Engine.Step();
        Assert.Equal(("Fay", true), (Social.localUser.userName, Social.localUser.authenticated));
        Assert.True(PlayGamesPlatform.Configuration.savedGames);
        // Stage scores 10, 20, 30, 40 and 50 add up to the 150 expected on the leaderboard.
        for (int i = 1; i <= 5; i++) PlayerPrefs.SetInt("ScoreL" + i, i * 10);
        var manager = Add<GPGManager>();
        Engine.Step();
        Assert.Equal(100, PlayGamesPlatform.Instance.achievements["ACHIEVEMENT_ID_GAME_START"]);
        Assert.Equal(150, PlayGamesPlatform.Instance.scores["LEADERBOARD_ID_HIGH_SCORES"]);
        var shown = new StringWriter();
        // Console output is captured into a StringWriter while the two show methods run, and the
        // real writer is put back before the checks.
        var console = Console.Out;
        Console.SetOut(shown);
        manager.ShowLeaderboard();
        manager.ShowAchivment();
        Console.SetOut(console);
        Assert.Contains("LEADERBOARD_ID_HIGH_SCORES: 150", shown.ToString());
        Assert.Contains("ACHIEVEMENT_ID_GAME_START: 100", shown.ToString());
    }

    static FacebookManager Facebook()
    {
        var facebook = Add<FacebookManager>();
        facebook.FBinfo = new GameObject("Profile");
        facebook.FBloginBtn = new GameObject("LoginButton");
        facebook.UserName = Add<Text>("Name");
        // The private query field is set by reflection so that login asks for the first name.
        typeof(FacebookManager).GetField("UserNameQuery", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(facebook, "me?fields=first_name");
        return facebook;
    }

    [Fact]
    public void FacebookLoginShowsTheProfileSavesTheNameAndReportsTheAchievement()
    {
        // Signing in to Play Games first gives the achievement report somewhere to go.
        var games = SignIn();
        // Logging out first makes the manager start with the login button shown and the profile
        // hidden.
        FB.LogOut();
        FB.Profile = new() { ["first_name"] = "Gil", ["last_name"] = "Moss" };
        var facebook = Facebook();
        Engine.Step();
        Assert.Equal((true, false), (facebook.FBloginBtn.activeSelf, facebook.FBinfo.activeSelf));
        facebook.FBlogin();
        Assert.Equal((false, true), (facebook.FBloginBtn.activeSelf, facebook.FBinfo.activeSelf));
        Assert.Equal(("Gil", "Gil"), (facebook.UserName.text, PlayerPrefs.GetString("name")));
        Assert.Equal(100, games.achievements["ACHIEVEMENT_ID_FACEBOOK_SIGN_IN"]);
        var label = Add<Text>("Label");
        label.gameObject.AddComponent<Fbname>();
        // A new Fbname label and a new menu read the saved name at start, and the menu shows its
        // signed-in panel.
        var menu = Menu();
        Engine.Step();
        Assert.Equal(("Gil", "Gil"), (label.text, menu.UserName.GetComponent<Text>().text));
        Assert.Equal((true, false), (menu.FBSignedIn.activeSelf, menu.FBSignedOut.activeSelf));
    }

    [Fact]
    public void AFacebookLoginErrorLeavesThePanels()
    {
        FB.LogOut();
        // A null profile makes the login fail, so the panels stay as they were and the name stays
        // empty.
        FB.Profile = null;
        var facebook = Facebook();
        Engine.Step();
        facebook.FBlogin();
        Assert.Equal((true, false, ""), (facebook.FBloginBtn.activeSelf, facebook.FBinfo.activeSelf, facebook.UserName.text));
        // A second manager is destroyed on start, while Instance keeps pointing at the first.
        var second = Facebook();
        Engine.Step();
        Assert.True(FacebookManager.Instance == facebook && second == null);
    }

    [Fact]
    public void ShareSharesTheSummedScoreAndLikeOpensThePageEachWithItsAchievement()
    {
        var games = SignIn();
        PlayerPrefs.SetInt("ScoreL1", 10);
        PlayerPrefs.SetInt("ScoreL3", 20);
        // The shared list is cleared first so that the count below only covers this share.
        FB.Shared.Clear();
        var share = Add<Fbshare>();
        Engine.Step();
        share.Fbsharebtn();
        Assert.Equal(2, FB.Shared.Count);
        // The caption carries 10 + 20 = 30, the sum of the saved stage scores, URL-encoded.
        Assert.Contains("caption=Check%20out%20My%20New%20Score%3A%2030", Application.openedURLs.Last());
        Menu().FBlike();
        Assert.Equal("https://www.facebook.com/example.studio.page", Application.openedURLs.Last());
        // Both sharing and liking report their achievement at 100.
        Assert.Equal(new[] { 100.0, 100.0 }, new[] { "SHARE", "LIKE" }.Select(a => games.achievements["ACHIEVEMENT_ID_FACEBOOK_" + a]));
    }

    [Theory]
    [InlineData(ShowResult.Finished, true)]
    [InlineData(ShowResult.Skipped, false)]
    [InlineData(ShowResult.Failed, false)]
    public void ARewardedAdKeepsTheGamePausedUntilItEndsAndOnlyFinishedRewards(ShowResult result, bool rewarded)
    {
        Monetization.Reset();
        Advertisement.Banner.shown = null;
        var ads = Add<unityadsmanager>();
        ads.WatchManager = new GameObject("Offer");
        Engine.Step();
        // Start shows the banner under that placement name.
        Assert.Equal("bannerae", Advertisement.Banner.shown);
        Monetization.nextResult = result;
        ads.ShowAdRew();
        // Showing the ad pauses the game at once; after one step time resumes, the offer panel is
        // hidden and WatchedAds is set only when the result is Finished.
        Assert.Equal(0f, Time.timeScale);
        Engine.Step();
        Assert.Equal((rewarded, false, 1f), (ads.WatchedAds, ads.WatchManager.activeSelf, Time.timeScale));
    }
}
