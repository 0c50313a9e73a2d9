/*
 * Tests play stage 1 through the host Engine. Each test places objects with Hit, Stage or Soldier,
 * holds keys or calls Shootbtn, and advances time with Step or Run. It then checks health, how
 * many clones of a name exist, facing by localScale.x, GameManager.Score, PlayerPrefs and the
 * achievements recorded by the platform that SignIn returns. The player, the General and the
 * prefabs are reached through S.
 */
namespace Game.Tests;

/// <summary>Bullets, enemy patrol, enemy fire and enemy death in stage 1.</summary>
public class EnemyTests : StageTest
{
    /// <summary>
    /// Places a moving soilder at x and passes it the stage's S.Blood and S.Flash.
    /// </summary>
    EnemyAI Soldier(float x, bool facingLeft) => Stage.Enemy("Soldier", x, facingLeft, EnemyAI.EnemyType.soilder, EnemyAI.Enemy_Mode.moving, S.Blood, S.Flash);

    [Fact]
    public void BulletsHitTheGeneralWithBloodStopAtADestroyerAndExpire()
    {
        Engine.Step();
        S.Player.Shootbtn();
        Engine.Run(1f);
        // One player shot takes the General from its starting health to 180 and leaves one blood
        // clone.
        Assert.Equal((180, 1), (S.General.health, Count("Blood(Clone)")));
        var destroyer = Hit("BulletDestroyer", 10f, 1.5f);
        S.Player.Shootbtn();
        Engine.Run(1f);
        // The BulletDestroyer stops the second shot: health stays at 180 and no bullet is left.
        Assert.Equal((180, 0), (S.General.health, Count("Bullet(Clone)")));
        Object.Destroy(destroyer);
        // With the destroyer gone and A held for a step, the shot goes left and hits nothing. It
        // still exists at 0.9 s and is gone by 1.1 s, so a bullet expires between those two times.
        Engine.Hold(KeyCode.A);
        Engine.Step();
        S.Player.Shootbtn();
        Engine.Run(0.9f);
        Assert.Equal(1, Count("Bullet(Clone)"));
        Engine.Run(0.2f);
        Assert.Equal(0, Count("Bullet(Clone)"));
    }

    [Fact]
    public void TankShellsHitEnemiesAndTier2BulletsFlyTowardThePlayersFacing()
    {
        var shell = Hit("Shell", 15f, 1.5f, 0.3f).AddComponent<TankShellPath>();
        shell.bulletSpeed = 0.5f;
        shell.bulletDamage = 50;
        shell.blood = S.Blood;
        // The shell's 50 damage shows as health 150 within 0.4 s, and the shell is destroyed on
        // the hit.
        Engine.Run(0.4f);
        Assert.Equal(150, S.General.health);
        Assert.True(shell == null);
        Engine.Hold(KeyCode.A);
        Engine.Step();
        var tier2 = Hit("Tier2", 0f, 5f, 0.3f).AddComponent<BulletPathTier2>();
        tier2.gameObject.AddComponent<Rigidbody2D>().gravityScale = 0f;
        tier2.velocity = 10f;
        tier2.destroyTime = 1f;
        // After one step the Tier2 bullet's x velocity is -10: its speed of 10 is set along the
        // player's left facing.
        Engine.Step();
        Assert.Equal(-10f, tier2.GetComponent<Rigidbody2D>().velocity.x);
    }

    [Fact]
    public void ASoldierWalksItsFacingAndTurnsAtAWallAndAtALedge()
    {
        var wall = Stage.Make<Transform>("Wall", null, 143f, 1f).gameObject;
        wall.layer = Stage.GroundLayer;
        Stage.Box(wall, 1f, 2f, true);
        var soldier = Soldier(146f, true);
        // Starting at 146 and facing left, the soldier walks toward the wall at 143 and is past
        // 145.5 after 0.5 s.
        Engine.Run(0.5f);
        Assert.True(soldier.transform.position.x < 145.5f);
        Engine.Run(1f);
        // A localScale.x of 1 after the next second shows it turned at the wall. A value of -1
        // three seconds later shows it turned back at a ledge, and by then it is right of 147.
        Assert.Equal(1f, soldier.transform.localScale.x);
        Engine.Run(3f);
        Assert.Equal(-1f, soldier.transform.localScale.x);
        Assert.True(soldier.transform.position.x > 147f);
    }

    [Fact]
    public void AnActivatorWakesItsGroupOnceAndAJumpHelperMakesItJump()
    {
        var soldier = Soldier(8f, false);
        soldier.gameObject.SetActive(false);
        var activator = Hit("Untagged", 2f, 1f).AddComponent<EnemyActivator>();
        activator.EnemyGroup = soldier.gameObject;
        Hit("Untagged", 10f, 1f).AddComponent<JumpHelper>();
        Engine.Hold(KeyCode.D);
        // Holding D for 0.4 s carries the player into the activator at x 2. The activator switches
        // the soldier's group on and is then destroyed.
        Engine.Run(0.4f);
        Engine.Hold();
        Assert.True(soldier.gameObject.activeSelf);
        Assert.True(activator == null);
        Engine.Run(0.5f);
        // The soldier starts at 8 facing right and reaches the JumpHelper at 10; rising above y
        // 1.1 within 0.5 s shows it jumped.
        Assert.True(soldier.transform.position.y > 1.1f);
    }

    [Theory]
    [InlineData(EnemyAI.EnemyType.General, EnemyAI.Enemy_Mode.idle)]
    [InlineData(EnemyAI.EnemyType.soilder, EnemyAI.Enemy_Mode.moving)]
    public void AnEnemyFiresWhileThePlayerIsInItsAreaAndStopsWhenItLeaves(EnemyAI.EnemyType type, EnemyAI.Enemy_Mode after)
    {
        S.GeneralAI.enemy_Type = type;
        var sound = S.GeneralGun.GetComponent<AudioSource>();
        S.Player.transform.position = new Vector3(10f, 1f, 0f);
        // At x 10 the player is inside the enemy's area. Within 0.6 s the enemy switches to
        // shooting and fires once: one bullet, one muzzle flash and one gun sound.
        Engine.Run(0.6f);
        Assert.Equal(EnemyAI.Enemy_Mode.shooting, S.GeneralAI.enemy_Mode);
        Assert.Equal((1, 1, 1), (Count("EnemyBullet(Clone)"), Count("MuzzleFlash(Clone)"), sound.plays));
        S.Player.transform.position = new Vector3(-5f, 1f, 0f);
        Engine.Run(1.5f);
        // At -5 the player is out of range. After 1.5 s a General is back to idle and a soilder to
        // moving, with no second sound.
        Assert.Equal((after, 1), (S.GeneralAI.enemy_Mode, sound.plays));
        S.GeneralAI.enemy_Mode = EnemyAI.Enemy_Mode.shooting;
        S.Player.transform.position = new Vector3(30f, 1f, 0f);
        // Forced to shooting with the player at 30, the enemy turns to face the player in one
        // step, giving localScale.x 1.
        Engine.Step();
        Assert.Equal(1f, S.GeneralAI.transform.localScale.x);
    }

    [Fact]
    public void KillingTheGeneralScoresUnlocksStageTwoReportsItAndShowsLevelUp()
    {
        var games = SignIn();
        // At 20 health, one player shot kills the General, since the first test showed a shot
        // doing 20 damage. The score becomes 500 and its sound plays once.
        S.General.health = 20;
        Engine.Step();
        S.Player.Shootbtn();
        Engine.Run(1f);
        Assert.Equal((500, 1), (GameManager.Score, S.General.GetComponent<AudioSource>().plays));
        Assert.True(S.General != null);
        // The General is still there after one second and destroyed after two. Then LevelUp is
        // shown, Stage2L is 1, totalXP is "5" and both stage 1 achievements are at 100.
        Engine.Run(1f);
        Assert.True(S.General == null);
        Assert.True(S.LevelUp.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("Stage2L"));
        Assert.Equal("5", PlayerPrefs.GetString("totalXP"));
        Assert.Equal(100, games.achievements["ACHIEVEMENT_ID_BOSS_1"]);
        Assert.Equal(100, games.achievements["ACHIEVEMENT_ID_STAGE_1"]);
    }

    [Theory]
    [InlineData(SelectStageManager.Stages.Stage_2, "Stage3L", "ACHIEVEMENT_ID_BOSS_2", "ACHIEVEMENT_ID_STAGE_2")]
    [InlineData(SelectStageManager.Stages.Stage_3, "Stage4L", "ACHIEVEMENT_ID_BOSS_3", "ACHIEVEMENT_ID_STAGE_3")]
    [InlineData(SelectStageManager.Stages.Stage_4, "Stage5L", "ACHIEVEMENT_ID_BOSS_4", "ACHIEVEMENT_ID_STAGE_4")]
    [InlineData(SelectStageManager.Stages.Stage_5, "Stage6L", "ACHIEVEMENT_ID_BOSS_5", null)]
    public void EachStagesGeneralUnlocksTheNextStageAndReportsItsAchievements(SelectStageManager.Stages stage, string unlock, string boss, string cleared)
    {
        var games = SignIn();
        SelectStageManager.stages = stage;
        S.General.health = 0;
        Hit("GrenadeExplosion", 20f, 1f);
        // With health already 0, the grenade explosion's hit is enough to finish the General.
        Engine.Run(1.1f);
        Assert.Equal(1, PlayerPrefs.GetInt(unlock));
        Assert.Equal(100, games.achievements[boss]);
        // Stage_5 has no stage-cleared achievement, so only the boss achievement is recorded.
        Assert.Equal(cleared == null ? 1 : 2, games.achievements.Count);
    }

    [Fact]
    public void ASoldierDiesOnlyAtZeroAndGivesItsTypesXpWithoutUnlocking()
    {
        var soldier = Soldier(30f, false).GetComponent<EnemyHealth>();
        soldier.health = 60;
        Engine.Step();
        var bullet = Hit("BulletLMG", 30f, 1f, 0.3f).AddComponent<BulletPath>();
        bullet.bulletDamage = 20;
        bullet.blood = S.Blood;
        // The LMG bullet's 20 damage takes the soldier from 60 to 40; it lives and scores nothing.
        Engine.Run(1.1f);
        Assert.Equal((40, 0), (soldier.health, GameManager.Score));
        Assert.True(soldier != null);
        soldier.health = 0;
        Hit("GrenadeExplosion", soldier.transform.position.x, 1f);
        Engine.Step();
        Hit("BulletSmall", soldier.transform.position.x, 1f);
        // Only after health is 0 do the grenade and small-bullet hits kill it. The score becomes
        // 500 and tempXp 1, while Stage2L stays 0.
        Engine.Run(1.1f);
        Assert.True(soldier == null);
        Assert.Equal((500, 1, 0), (GameManager.Score, XP_Manager.tempXp, PlayerPrefs.GetInt("Stage2L")));
    }
}
