/*
 * Each test builds only the objects it needs on an empty scene, using the SceneTest helpers Add
 * and Menu. It calls the public button methods directly and reads the results from
 * Engine.LoadedScene, PlayerPrefs and the active flags of the panels. Settings, stage choice and
 * XP live in statics and saved preferences, so a second object built later in the same test picks
 * up what the first one stored. The SceneTest constructor resets those statics before every test.
 */
using GooglePlayGames.BasicApi;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

namespace Game.Tests;

/// <summary>Menus, settings, stage select, title, tutorial, XP and the plug-in's status check.</summary>
public class MenuTests : SceneTest
{
    /// <summary>
    /// With no "firsttime" key Play opens tutorial scene 8; once it reads "true", saved stage 5
    /// opens scene 5, while saved stage 9 falls back to scene 3, the stage 1 scene.
    /// </summary>
    [Theory]
    [InlineData(null, 5, 8)]
    [InlineData("true", 5, 5)]
    [InlineData("true", 9, 3)]
    public void PlayOpensTheTutorialUntilItIsDoneThenTheSavedStageOrStageOne(string tutorialDone, int savedStage, int scene)
    {
        // In the null case the key is never written, so the first-start path is taken.
        if (tutorialDone != null) PlayerPrefs.SetString("firsttime", tutorialDone);
        PlayerPrefs.SetInt("CurrentStage", savedStage);
        var menu = Menu();
        Engine.Step();
        menu.Play();
        Engine.Step();
        Assert.Equal(scene, Engine.LoadedScene);
        // Loading a scene destroys the menu, so the reference compares equal to null.
        Assert.True(menu == null);
        // CurrentAdsManager is expected to be gone only when scene 3 was loaded, and to survive
        // the tutorial and saved-stage loads.
        Assert.Equal(scene == 3, menu.CurrentAdsManager == null);
    }

    [Fact]
    public void SoundAndVibrationTogglesSwapSpritesAreSavedAndRestoredAndMusicFollows()
    {
        var menu = Menu();
        Engine.Step();
        // Both toggles switch from On to Off, so the second sprite of each pair, the saved "false"
        // strings and a music volume of 0 are expected.
        menu.Soundstfunc();
        menu.Vibstfunc();
        Engine.Step();
        Assert.Equal((menu.Soundbtn[1], menu.Vibrationbtn[1]), (menu.Sound.sprite, menu.Vibration.sprite));
        Assert.Equal(("false", "false", 0f), (PlayerPrefs.GetString("Sound"), PlayerPrefs.GetString("Vib"), menu.MainMenuSound.volume));
        // The static is set back to On by hand so that Off can only come back from the saved
        // "false" preferences when the new menu starts.
        MainMenuManager.soundSt = MainMenuManager.SoundSt.On;
        menu = Menu();
        Engine.Step();
        // A stage built while sound is off must start its two background tracks at volume 0.
        var stage = Stage.Build();
        Engine.Step();
        Assert.Equal((MainMenuManager.SoundSt.Off, MainMenuManager.VibrationSt.Off), (MainMenuManager.soundSt, MainMenuManager.vibrationSt));
        Assert.Equal((menu.Soundbtn[1], 0f, 0f), (menu.Sound.sprite, stage.Game.Bg_Music.volume, stage.Game.Bg_Ev_Music.volume));
        // Toggling again turns sound back on: the first sprite, a saved "true" and full music
        // volume.
        menu.Soundstfunc();
        Engine.Step();
        Assert.Equal((menu.Soundbtn[0], "true", 1f), (menu.Sound.sprite, PlayerPrefs.GetString("Sound"), menu.MainMenuSound.volume));
    }

    [Fact]
    public void MenuButtonsOpenTheirScenesAndPanelsAndEscapeSendsTheAppBack()
    {
        var menu = Menu();
        Engine.Step();
        menu.SettingsOpenner();
        Assert.Equal((false, true), (menu.MainMenuContainer.activeSelf, menu.SettingsContainer.activeSelf));
        menu.BackToMain();
        Assert.Equal((true, false), (menu.MainMenuContainer.activeSelf, menu.SettingsContainer.activeSelf));
        // Select is lazy, so each button runs only when Assert.Equal enumerates the sequence, and
        // the scene is read right after each load: 2, 8 and 9 in that order.
        var scenes = new System.Action[] { menu.selectstate, menu.PlayTutorial, menu.LoadSurvival }.Select(load => { load(); return Engine.LoadedScene; });
        Assert.Equal(new[] { 2, 8, 9 }, scenes);
        // The recorded Android calls are cleared so that the check only sees what Escape sends.
        AndroidJavaObject.calls.Clear();
        Engine.Press(KeyCode.Escape);
        Engine.Step();
        Assert.Contains(AndroidJavaObject.calls, c => c.EndsWith("moveTaskToBack(True)"));
    }

    [Fact]
    public void AStageButtonSetsSavesAndLoadsItsStageAndEscapeGoesBack()
    {
        var select = Add<SelectStageManager>();
        // One shared Button fills all five stage fields, so every reference is set.
        select.Stage1 = select.Stage2 = select.Stage3 = select.Stage4 = select.Stage5 = Add<Button>();
        Engine.Step();
        // Stage 5 and stage 9 both leave the static stage reading Stage_3, while the saved
        // CurrentStage and the loaded scene follow the number passed.
        select.SelectStage(5);
        Assert.Equal((SelectStageManager.Stages.Stage_3, 5, 5), (SelectStageManager.stages, PlayerPrefs.GetInt("CurrentStage"), Engine.LoadedScene));
        select.SelectStage(9);
        Assert.Equal((SelectStageManager.Stages.Stage_3, 9, 9), (SelectStageManager.stages, PlayerPrefs.GetInt("CurrentStage"), Engine.LoadedScene));
        Engine.Press(KeyCode.Escape);
        Engine.Step();
        Assert.Equal(1, Engine.LoadedScene);
    }

    [Fact]
    public void TheTitleLoadsTheMenuAndEscapeQuits()
    {
        var title = Add<Sceneloader>();
        Engine.Step();
        title.LoadGame();
        Assert.Equal(1, Engine.LoadedScene);
        // The quit flag is cleared first so the check proves that Escape set it.
        Application.quitRequested = false;
        Engine.Press(KeyCode.Escape);
        Engine.Step();
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void EachTutorialStepAdvancesOnlyOnItsOwnAction()
    {
        var tutorial = Add<TutorialManager>();
        // Every public field of TutorialManager whose type is a Component gets a fresh component
        // of that type on the same object, so none of these references is null.
        foreach (var f in typeof(TutorialManager).GetFields().Where(f => typeof(Component).IsAssignableFrom(f.FieldType)))
            f.SetValue(tutorial, tutorial.gameObject.AddComponent(f.FieldType));
        // Makes a tutorialenemyhealth watcher tied to the tutorial and returns its EnemyHealth, so
        // setting health to 0 stands for a kill.
        EnemyHealth Enemy(string name)
        {
            var watch = Add<tutorialenemyhealth>(name);
            watch.tutorialmanager = tutorial;
            return watch.enemyHealth = watch.gameObject.AddComponent<EnemyHealth>();
        }
        // Places a tutorialtrigger box at (10, 0), on top of the Player-tagged box made below, so
        // it is touched as soon as it appears.
        void Target(string name)
        {
            var target = Stage.Make<tutorialtrigger>(name, null, 10f, 0f);
            target.tutorialmanager = tutorial;
            Stage.Box(target.gameObject, 1f, 1f, true);
        }
        // Each entry pairs an action with the state expected 0.06 seconds later; the order
        // matters, because each action only counts in the state the previous entry left.
        var steps = new (System.Action act, TutorialManager.TutorialState next)[]
        {
            (() => CrossPlatformInputManager.SetAxis("Horizontal", 1f), TutorialManager.TutorialState.leftmovement),
            (() => CrossPlatformInputManager.SetAxis("Horizontal", -1f), TutorialManager.TutorialState.jump),
            (tutorial.Jump, TutorialManager.TutorialState.doublejump),
            (tutorial.Jump, TutorialManager.TutorialState.crouch),
            (tutorial.Crouch, TutorialManager.TutorialState.standup),
            (tutorial.Crouch, TutorialManager.TutorialState.gotopoint),
            (() => Target("Target (1)"), TutorialManager.TutorialState.firing),
            (() => Enemy("SoldierTier3").health = 0, TutorialManager.TutorialState.aiming),
            (() => Target("Target (2)"), TutorialManager.TutorialState.crouch_aiming),
            (() => Enemy("TowerSniper (1)").health = 0, TutorialManager.TutorialState.grenade_explosion),
            (() => Enemy("Soldier (3)").health = 0, TutorialManager.TutorialState.Completed),
        };
        // A Player-tagged trigger at (10, 0) is what each target overlaps when it is created.
        Hit("Player", 10f, 0f);
        Engine.Step();
        // Jump and Crouch before their steps must leave the state at rightmovement, showing that
        // an action out of turn does nothing.
        tutorial.Jump();
        tutorial.Crouch();
        Engine.Run(0.1f);
        Assert.Equal(TutorialManager.TutorialState.rightmovement, tutorial.tutorialstate);
        tutorial.AllFalse();
        foreach (var (act, next) in steps)
        {
            act();
            Engine.Run(0.06f);
            Assert.Equal(next, tutorial.tutorialstate);
        }
        // Completion saves "firsttime" as "true" but loads nothing at once; the menu scene 1 comes
        // only after a few more seconds.
        Assert.Equal("true", PlayerPrefs.GetString("firsttime"));
        Assert.Equal(-1, Engine.LoadedScene);
        Engine.Run(4f);
        Assert.Equal(1, Engine.LoadedScene);
    }

    /// <summary>
    /// Wires an XpManager to its level, XP and target labels and its slider.
    /// </summary>
    static XpManager Bar()
    {
        var bar = Add<XpManager>();
        bar.CurrentLevel = Add<Text>("Level");
        bar.Xp = Add<Text>("Xp");
        bar.TargetXp = Add<Text>("Target");
        bar.xp = Add<Slider>();
        return bar;
    }

    [Fact]
    public void FirstStartSavesTwentyXpAtLevelOneAndShowsTheBar()
    {
        var bar = Bar();
        Engine.Step();
        // With no saved preferences the first start writes 20 XP at level 1.
        Assert.Equal(("20", "1"), (PlayerPrefs.GetString("totalXP"), PlayerPrefs.GetString("currentLevel")));
        Assert.Equal((150, 150), (XpManager.TargetXpforcurrentlevel, XpManager.Interval));
        Assert.Equal(("1", "20", "150"), (bar.CurrentLevel.text, bar.Xp.text, bar.TargetXp.text));
        // The slider shows the part of the level already covered: 150 target minus 20 XP leaves
        // 130, and 1 - 130 / 150 is about 0.133, checked to three decimals.
        Assert.Equal(1 - 130f / 150f, bar.xp.value, 3);
    }

    [Theory]
    [InlineData(3, 450, 150, 1)]
    [InlineData(5, 875, 175, 2)]
    [InlineData(12, 2400, 200, 5)]
    [InlineData(30, 6750, 225, 10)]
    [InlineData(60, 15000, 250, 50)]
    public void EachLevelBandSetsTheTargetAndTheKillValues(int level, int target, int interval, int soldier)
    {
        PlayerPrefs.SetString("currentLevel", level.ToString());
        PlayerPrefs.SetString("totalXP", "20");
        Bar();
        Add<XP_Manager>();
        Engine.Step();
        Assert.Equal((target, interval, soldier), (XpManager.TargetXpforcurrentlevel, XpManager.Interval, XP_Manager.soldierKill));
        // The four kill values must add up to 18 times the soldier value, as 1, 2, 5 and 10 times
        // would; the sum does not show which value is which.
        Assert.Equal(soldier * new[] { 1, 2, 5, 10 }.Sum(), XP_Manager.captainKill + XP_Manager.generalKill + XP_Manager.TankDestroy + XP_Manager.soldierKill);
    }

    [Fact]
    public void TheRunsXpIsAddedAndSavedAndTheLevelRisesOnceTheTargetIsReached()
    {
        PlayerPrefs.SetString("currentLevel", "1");
        PlayerPrefs.SetString("totalXP", "140");
        Bar();
        Add<XP_Manager>();
        Engine.Step();
        // At level 1 a soldier kill is worth 1, so 140 + 1 = 141 stays below the 150 target and
        // the level stays 1.
        XP_Manager.AddsoilderXp();
        XP_Manager.addtoTotalXp();
        Assert.Equal(("141", "1"), (PlayerPrefs.GetString("totalXP"), PlayerPrefs.GetString("currentLevel")));
        // Setting the run's XP to 400 makes the total 541, past the 150 target, so level 2 is
        // saved.
        XP_Manager.tempXp = 400;
        XP_Manager.addtoTotalXp();
        Assert.Equal(("541", "2"), (PlayerPrefs.GetString("totalXP"), PlayerPrefs.GetString("currentLevel")));
    }

    [Fact]
    public void DeleteKeyClearsTheSavedPreferences()
    {
        PlayerPrefs.SetInt("ScoreL1", 300);
        Add<DeleteKey>();
        Engine.Step();
        Assert.False(PlayerPrefs.HasKey("ScoreL1"));
    }

    [Fact]
    public void OnlyPositiveStatusesAreSuccesses()
    {
        Assert.True(CommonTypesUtil.StatusIsSuccess(ResponseStatus.SuccessWithStale));
        // The cast gives the enum's zero value, which must not count as success, and neither does
        // Timeout.
        Assert.False(CommonTypesUtil.StatusIsSuccess((ResponseStatus)0));
        Assert.False(CommonTypesUtil.StatusIsSuccess(ResponseStatus.Timeout));
    }
}
