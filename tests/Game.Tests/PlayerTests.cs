/*
 * Each test builds stage 1 and drives the player through held or pressed keys, joystick axes set
 * on CrossPlatformInputManager, or the button methods called directly. Results are read from the
 * transform, the Rigidbody2D velocity, Animator parameters, counters and label text. Spawned
 * objects are counted by their "(Clone)" names, so a count includes every clone still alive,
 * including those from earlier in the same test. Timing comes from Engine.Step for one frame or
 * Engine.Run for simulated seconds.
 */
using UnityStandardAssets.CrossPlatformInput;

namespace Game.Tests;

/// <summary>The player's moves, aim, gun, grenades and time bombs in stage 1.</summary>
public class PlayerTests : StageTest
{
    /// <summary>
    /// Rotates the unit x axis by the transform's rotation and keeps its x, so the sign gives the
    /// facing: an unturned transform gives 1, one turned 180 degrees about y gives -1.
    /// </summary>
    static float Right(Transform t) => (t.rotation * new Vector3(1f, 0f, 0f)).x;

    [Fact]
    public void DWalksRightAndATurnsAndWalksLeftWithGunAndLauncher()
    {
        Engine.Hold(KeyCode.D);
        Engine.Run(0.5f);
        float x = PlayerAt.x;
        // Half a second of holding D from the start at x 0 must carry the player past x 2.
        Assert.True(x > 2f);
        Engine.Hold(KeyCode.A);
        Engine.Run(0.2f);
        // Turning left flips the player's x scale to -1, and both the gun and the grenade launcher
        // must point left as well.
        Assert.Equal(-1f, S.Player.transform.localScale.x);
        Assert.True(PlayerAt.x < x);
        Assert.True(Right(S.Gun.transform) < 0f && Right(S.Player.grenadeShooter) < 0f);
        Engine.Hold();
        // With no keys held, the joystick alone turns the player to face right again.
        CrossPlatformInputManager.SetAxis("Horizontal", 1f);
        Engine.Run(0.2f);
        Assert.Equal(PlayerController.PlayerState.righsidefaced, S.Player.playerState);
        Assert.True(Right(S.Gun.transform) > 0f && Right(S.Player.grenadeShooter) > 0f);
    }

    [Fact]
    public void ABlockedSideOrACrouchStopsTheMove()
    {
        // A 0.2-wide ground-layer box centred at x 0.9 begins at 0.8, just beside the player at x
        // 0, so holding D must not move it at all.
        var wall = Stage.Make<Transform>("Wall", null, 0.9f, 1f).gameObject;
        wall.layer = Stage.GroundLayer;
        Stage.Box(wall, 0.2f, 2f, true);
        Engine.Hold(KeyCode.D);
        Engine.Run(0.2f);
        Assert.Equal(0f, PlayerAt.x, 3);
        // The wall is destroyed and one step passes before the crouch, so only the crouch can be
        // what blocks the move that follows while D is still held.
        Object.Destroy(wall);
        Engine.Step();
        S.Player.CrauchBtn();
        Engine.Run(0.2f);
        Assert.Equal(0f, PlayerAt.x, 3);
    }

    [Fact]
    public void WJumpsOnceUntilTheGroundCheckHitsAgain()
    {
        var body = S.Player.GetComponent<Rigidbody2D>();
        // One step first so the player stands on the ground before W is pressed.
        Engine.Step();
        Engine.Press(KeyCode.W);
        Engine.Step();
        Assert.Equal(8f, body.velocity.y);
        Engine.Hold();
        Engine.Run(0.2f);
        // A press in mid-air must not set the upward speed back to 8; it only counts one double
        // jump.
        Engine.Press(KeyCode.W);
        Engine.Step();
        Assert.True(body.velocity.y < 7f);
        Assert.Equal(1, S.Player.doubleJump);
        Engine.Hold();
        // Two seconds are enough to land, which resets the counter so JumpBtn gives the full 8
        // again.
        Engine.Run(2f);
        Assert.Equal(0, S.Player.doubleJump);
        S.Player.JumpBtn();
        Assert.Equal(8f, body.velocity.y);
    }

    [Fact]
    public void CrauchBtnTogglesAndStopsTheBodyAndJumpBtnEndsIt()
    {
        var body = S.Player.GetComponent<Rigidbody2D>();
        var anim = S.Player.GetComponent<Animator>();
        Engine.Step();
        // A sideways speed is set first so that the check can see the crouch stop it.
        body.velocity = new Vector2(3f, 0f);
        S.Player.CrauchBtn();
        Assert.True(S.Player.isCrauched);
        Assert.Equal(0f, body.velocity.x);
        Assert.Equal(true, anim.parameters["Crauching"]);
        S.Player.CrauchBtn();
        Assert.False(S.Player.isCrauched);
        // Crouching again and then jumping must clear the crouch and jump at the full 8.
        S.Player.CrauchBtn();
        S.Player.JumpBtn();
        Assert.False(S.Player.isCrauched);
        Assert.Equal(8f, body.velocity.y);
    }

    [Fact]
    public void TheJoystickPicksTheAimPose()
    {
        var poses = new (float h, float v, Transform[] pose)[]
            { (0f, 1f, S.Player.up), (0.8f, 0.7f, S.Player.up45), (1f, 0f, S.Player.forward), (0f, -0.7f, S.Player.down45) };
        foreach (var (h, v, pose) in poses)
        {
            CrossPlatformInputManager.SetAxis("Horizontal", h);
            CrossPlatformInputManager.SetAxis("Vertical", v);
            Engine.Step();
            Assert.Equal(pose[0].rotation, S.Player.Head.rotation);
            Assert.Equal(pose[1].rotation, S.Player.LeftHand.rotation);
            Assert.Equal(pose[2].rotation, S.Player.RightHand.rotation);
        }
    }

    [Fact]
    public void SpaceOrShootbtnFiresABulletAndFlashWithSoundUnlessMuted()
    {
        var sound = S.Gun.GetComponent<AudioSource>();
        Engine.Step();
        Engine.Press(KeyCode.Space);
        Engine.Step();
        // One press gives one bullet, one muzzle flash and one shot sound.
        Assert.Equal((1, 1, 1), (Count("Bullet(Clone)"), Count("MuzzleFlash(Clone)"), sound.plays));
        MainMenuManager.soundSt = MainMenuManager.SoundSt.Off;
        // With sound off and bullet type 3, Shootbtn adds one BulletUltra; the earlier Bullet is
        // still counted, and the play count stays at 1.
        S.Gun.bulletType = 3;
        S.Player.Shootbtn();
        Assert.Equal((1, 1, 1), (Count("Bullet(Clone)"), Count("BulletUltra(Clone)"), sound.plays));
    }

    [Theory]
    [InlineData(1, 0, 0)]
    [InlineData(2, 4, 0)]
    [InlineData(3, 0, 5)]
    public void LeftShiftBurstsAtTheTypesRateForTypesTwoAndThreeOnly(int type, int bullets, int ultras)
    {
        S.Gun.bulletType = type;
        Engine.Step();
        Engine.Press(KeyCode.LeftShift);
        Engine.Step();
        Engine.Run(0.5f);
        Engine.Release(KeyCode.LeftShift);
        Engine.Run(0.3f);
        Assert.Equal((bullets, ultras), (Count("Bullet(Clone)"), Count("BulletUltra(Clone)")));
        // Calling BurstFireOn and BurstFireOff directly still spawns nothing for type 1; for the
        // other types the count is already above zero from the held burst.
        S.Gun.BurstFireOn();
        Engine.Run(0.1f);
        S.Gun.BurstFireOff();
        Assert.Equal(type == 1, Count("Bullet(Clone)") + Count("BulletUltra(Clone)") == 0);
    }

    [Fact]
    public void GThrowsAGrenadeThatBlastsWithSoundAndIsRemoved()
    {
        Engine.Step();
        Engine.Press(KeyCode.G);
        // Two steps pass before the thrown grenade is looked up.
        Engine.Step();
        Engine.Step();
        var grenade = Object.FindObjectOfType<GrenadeBlaster>();
        // The count drops from 3 to 2 and the label follows; the grenade flies right, the way the
        // player faces.
        Assert.Equal(2, S.Player.grenadesLeft);
        Assert.Equal("x 2", S.GrenadeCount.text);
        Assert.True(grenade.GetComponent<Rigidbody2D>().velocity.x > 0f);
        // After two seconds the grenade has triggered "Blast" and played its sound once, and a
        // second later it is removed.
        Engine.Run(2f);
        Assert.Contains("Blast", grenade.explosionAnim.triggers);
        Assert.Equal(1, grenade.GetComponent<AudioSource>().plays);
        Engine.Run(1f);
        Assert.True(grenade == null);
    }

    [Fact]
    public void CountsClampToTheirMaxAndIconsFollowThem()
    {
        S.Player.grenadesLeft = 9;
        S.Player.timeBombLeft = 9;
        // After one step the counts are clamped, 9 to 5 grenades and 9 to 3 time bombs.
        Engine.Step();
        Assert.Equal((5, 3), (S.Player.grenadesLeft, S.Player.timeBombLeft));
        S.Player.grenadesLeft = 0;
        // With no grenades left the throw does nothing, while T still uses a bomb, 3 to 2; the
        // grenade icon hides at zero and the bomb icon stays.
        S.Player.ThrowGrenade();
        Engine.Press(KeyCode.T);
        Engine.Run(0.1f);
        Assert.Equal((0, 2), (S.Player.grenadesLeft, S.Player.timeBombLeft));
        Assert.Equal(0, Count("Grenade(Clone)"));
        Assert.False(S.Player.grenadeSprite.activeSelf);
        Assert.True(S.Player.timeBombSprite.activeSelf);
        S.Player.timeBombLeft = 1;
        // Hold with no keys and a step come before the next T press, so it is not merged with the
        // first.
        Engine.Hold();
        Engine.Step();
        Engine.Press(KeyCode.T);
        Engine.Step();
        Engine.Step();
        Assert.False(S.Player.timeBombSprite.activeSelf);
    }

    [Fact]
    public void ATouchedInitiatorBecomesABombThatBlastsAndIsRemoved()
    {
        var bomb = Add<TimeBomb>("Bomb");
        bomb.gameObject.AddComponent<Animator>();
        // The bomb template blasts two seconds after it is placed and is removed half a second
        // after that.
        bomb.timeToBlast = 2f;
        bomb.impactTime = 0.5f;
        var initiator = Hit("Untagged", 2f, 1f).AddComponent<TimeBombInitiator>();
        // Engine.Prefab turns the template into the prefab that the initiator places.
        initiator.timeBomb = Engine.Prefab(bomb.gameObject);
        Engine.Hold(KeyCode.D);
        // Walking right for half a second brings the player to the initiator at x 2, which is
        // removed once the bomb has been placed.
        Engine.Run(0.5f);
        var placed = Object.FindObjectOfType<TimeBomb>();
        Assert.True(initiator == null);
        Engine.Run(2f);
        Assert.Contains("Blast", placed.GetComponent<Animator>().triggers);
        Engine.Run(0.5f);
        Assert.True(placed == null);
    }
}
