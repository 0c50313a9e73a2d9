/*
 * Each test builds stage 1 afresh through StageTest and drives it with Engine steps or runs of
 * simulated seconds. It then checks the player's health field against the health slider,
 * Time.timeScale and the static GameManager state. Health starts at 600, so every expected value
 * is 600 less the damage or plus the regain. A fatal hit is set up by FirstFatalHit, and Extralife
 * or ExtralifeUIreturn then chooses between revival and game over.
 */
using UnityEngine.Monetization;

namespace Game.Tests;

/// <summary>Player damage, death and extra life, pause and stage end in stage 1.</summary>
public class HealthTests : StageTest
{
    /// <summary>
    /// Health is an int and Bar a float, so Assert.Equal(Health, Bar) infers float and compares the
    /// two as floats.
    /// </summary>
    int Health => S.PlayerHealth.health;
    float Bar => S.Game.healthSlider.value;

    [Fact]
    public void TheGeneralsFireLowersHealthAndTheBarAlike()
    {
        // The player is moved to (10, 1) and 1.2 simulated seconds pass; the test requires only
        // some drop below 600 and a bar that matches health exactly, not a set amount.
        S.Player.transform.position = new Vector3(10f, 1f, 0f);
        Engine.Run(1.2f);
        Assert.True(Health < 600);
        Assert.Equal(Health, Bar);
    }

    [Theory]
    [InlineData("EnemyBulletLMG", 20)]
    [InlineData("EnemyBulletHMG", 40)]
    [InlineData("EnemyBulletSmall", 10)]
    [InlineData("GrenadeExplosion", 100)]
    [InlineData("TimeBomb", 200)]
    [InlineData("Enemy", 10)]
    public void EachHitLowersHealthAndTheBarByItsDamage(string tag, int damage)
    {
        S.PlayerHealth.temptime = 5f;
        // Hit places a trigger box with the tag at (0, 1), where the player starts, and the
        // following Step processes the overlap; for EnemyBulletHMG that gives 600 - 40 = 560 on
        // both health and bar.
        Hit(tag, 0f, 1f);
        Engine.Step();
        Assert.Equal((600 - damage, 600f - damage), (Health, Bar));
    }

    [Fact]
    public void HealthRegainsFifteenASecondUpTo600()
    {
        // One step runs first so the stage's first frame is over before health, slider and
        // temptime are overwritten.
        Engine.Step();
        S.PlayerHealth.health = 500;
        S.Game.healthSlider.value = 500f;
        S.PlayerHealth.temptime = 1f;
        // Slightly more than one second passes, so 500 + 15 = 515 on both health and bar.
        Engine.Run(1.02f);
        Assert.Equal((515, 515f), (Health, Bar));
        // 595 + 15 would be 610, so reading exactly 600 shows the cap; the slider is not reset
        // here and only health is checked.
        S.PlayerHealth.health = 595;
        Engine.Run(1.02f);
        Assert.Equal(600, Health);
    }

    /// <summary>
    /// Health 10 against the HMG bullet's 40 damage makes the hit fatal; the first Step applies the
    /// new values before the bullet appears, and the second processes the hit.
    /// </summary>
    void FirstFatalHit()
    {
        S.PlayerHealth.health = 10;
        S.PlayerHealth.temptime = 5f;
        Engine.Step();
        Hit("EnemyBulletHMG", 0f, 1f);
        Engine.Step();
    }

    [Fact]
    public void TheFirstFatalHitOffersAnExtraLifeThatAWatchedAdRestores()
    {
        // After the fatal hit the game is paused at timeScale 0, with the extra-life panel shown
        // and its ad button usable.
        FirstFatalHit();
        Assert.True(S.ExtraLife.activeSelf);
        Assert.True(S.PlayerHealth.watch_ads.interactable);
        Assert.Equal(0f, Time.timeScale);
        // Taking the offer sets health to 650, above the 600 start; the panel closes and time
        // resumes only after the next Step.
        S.PlayerHealth.Extralife();
        Assert.Equal(650, Health);
        Engine.Step();
        Assert.False(S.ExtraLife.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(S.Ads.WatchedAds);
        Assert.True(S.Player.enabled);
    }

    [Fact]
    public void DecliningTheOfferPlaysTheDeathThenGameOver()
    {
        FirstFatalHit();
        // The vibration counter is read first so the check below measures the change and not a
        // total left by earlier code.
        int vibrations = Handheld.vibrations;
        // Declining restores timeScale to 1 at once; after one step the player is disabled and the
        // death sound and one vibration occur, while the game-over panel appears only after about
        // a second.
        S.PlayerHealth.ExtralifeUIreturn();
        Assert.Equal(1f, Time.timeScale);
        Engine.Step();
        Assert.False(S.ExtraLife.activeSelf);
        Assert.False(S.Player.enabled);
        Assert.Equal((1, vibrations + 1), (S.PlayerHealth.DeadSound.plays, Handheld.vibrations));
        Assert.False(S.GameOver.activeSelf);
        Engine.Run(1f);
        Assert.True(S.GameOver.activeSelf);
        // Game over pauses again and stores total XP as "0", the value the SceneTest constructor
        // gave XpManager.TotalXp.
        Assert.Equal((0f, GameManager.GameState.GameOver), (Time.timeScale, GameManager.gameState));
        Assert.Equal("0", PlayerPrefs.GetString("totalXP"));
    }

    [Fact]
    public void WithNoAdReadyTheOfferCantBeTakenAndMutedDeathMakesNoSoundOrVibration()
    {
        // These settings are statics that outlive a test; the SceneTest constructor sets both back
        // to On.
        MainMenuManager.soundSt = MainMenuManager.SoundSt.Off;
        MainMenuManager.vibrationSt = MainMenuManager.VibrationSt.Off;
        S.PlayerHealth.health = 10;
        S.PlayerHealth.temptime = 5f;
        Engine.Step();
        // Monetization.Reset leaves no ad ready, so the panel's ad button is not interactable
        // after the fatal hit.
        Monetization.Reset();
        // TimeBomb deals 200 damage, far more than the 10 health left.
        Hit("TimeBomb", 0f, 1f);
        Engine.Step();
        Assert.False(S.PlayerHealth.watch_ads.interactable);
        int vibrations = Handheld.vibrations;
        S.PlayerHealth.ExtralifeUIreturn();
        Assert.False(S.Player.enabled);
        Assert.Equal((0, vibrations), (S.PlayerHealth.DeadSound.plays, Handheld.vibrations));
    }

    [Fact]
    public void EscapePausesAndResumesAndTheScoreShowsOnAllFourLabels()
    {
        // One step first so the stage has started before the score is set.
        Engine.Step();
        GameManager.Score = 42;
        Engine.Press(KeyCode.Escape);
        Engine.Step();
        Assert.Equal((GameManager.GameState.Paused, true, 0f), (GameManager.gameState, S.PauseMenu.activeSelf, Time.timeScale));
        // The same score must show on the in-game, pause, level-up and game-over labels.
        Assert.All(new[] { S.Game.ScoreTxt, S.Game.ScoreTxt_pause, S.Game.ScoreTxt_levelUP, S.Game.GameOver }, t => Assert.Equal("42", t.text));
        // Hold with no keys and one step come between the two Escape presses, so the second press
        // is not merged with the first.
        Engine.Hold();
        Engine.Step();
        Engine.Press(KeyCode.Escape);
        Engine.Step();
        Assert.Equal((GameManager.GameState.Playing, false, 1f), (GameManager.gameState, S.PauseMenu.activeSelf, Time.timeScale));
    }

    [Fact]
    public void RestartMainMenuAndSelectStageKeepEachStagesBestScoreAndLoadTheirScene()
    {
        Engine.Step();
        GameManager.Score = 300;
        // Restart stores 300 as stage 1's best score and reloads scene 3.
        S.Game.Restart();
        Assert.Equal((300, 3), (PlayerPrefs.GetInt("ScoreL1"), Engine.LoadedScene));
        // A lower score of 100 leaves ScoreL1 at 300, so a saved best is replaced only by a higher
        // score.
        GameManager.Score = 100;
        S.Game.MainMenu();
        Assert.Equal((300, 1), (PlayerPrefs.GetInt("ScoreL1"), Engine.LoadedScene));
        // With the static stage set to Stage_2, the 100 is saved under ScoreL2 instead while
        // ScoreL1 keeps 300.
        SelectStageManager.stages = SelectStageManager.Stages.Stage_2;
        S.Game.Select_Stage();
        Assert.Equal((300, 100, 2), (PlayerPrefs.GetInt("ScoreL1"), PlayerPrefs.GetInt("ScoreL2"), Engine.LoadedScene));
        // After the scene load the stage objects are destroyed, so the player reference compares
        // equal to null.
        Engine.Step();
        Assert.True(S.Player == null);
    }
}
