/*
 * Checks world behaviours in a scene: falling death, destructible health, zone-driven enemy
 * spawning, timed effect removal and the platformer character. Each test builds objects with the
 * Stage helpers, advances the simulation by single steps or by seconds through Engine, then
 * asserts on the resulting state. Reflection reaches fields that the tests cannot set by name.
 */
using System.Reflection;
using UnityStandardAssets._2D;
using UnityStandardAssets.CrossPlatformInput;
using UnityStandardAssets.Utility;

namespace Game.Tests;

/// <summary>Falling death, destructibles, survival spawns, effects and the platformer character.</summary>
public class WorldTests : SceneTest
{
    [Fact]
    public void FallingIntoTheZoneStopsTheCameraAndLeavingItEndsTheGame()
    {
        // The player starts three units up with a rigidbody, so gravity carries it down through
        // the zone at the origin.
        var player = Stage.Make<Rigidbody2D>("Player", null, 0f, 3f).gameObject;
        player.tag = "Player";
        Stage.Box(player, 1f, 1f);
        var camera = Add<Camera2DFollow>("Camera");
        camera.target = player.transform;
        var zone = Stage.Make<FallingDeath>("FallingZone");
        Stage.Box(zone.gameObject, 10f, 1f, true);
        zone.camera = camera;
        zone.GameOver = new GameObject("GameOver");
        zone.GameOver.SetActive(false);
        // At 0.8 s the player is inside the zone: camera following has stopped, but game over is
        // not shown yet.
        Engine.Run(0.8f);
        Assert.False(camera.enabled);
        Assert.False(zone.GameOver.activeSelf);
        // Recorded so the test can show the disabled camera stays put while the player keeps
        // falling.
        float cameraY = camera.transform.position.y;
        // A further 0.3 s takes the player out of the zone, which shows game over, sets the game
        // state and sets time scale to zero.
        Engine.Run(0.3f);
        Assert.True(zone.GameOver.activeSelf);
        Assert.Equal((GameManager.GameState.GameOver, 0f), (GameManager.gameState, Time.timeScale));
        Assert.Equal(cameraY, camera.transform.position.y);
    }

    [Fact]
    public void DestructiblesLoseTenABulletEightyAGrenadeAllToABombAndGoAtZero()
    {
        var crate = Stage.Make<Objecthealth>("Crate");
        Stage.Box(crate.gameObject, 1f, 1f);
        crate.health = 100;
        var barrel = Stage.Make<Objecthealth>("Barrel", null, 5f, 0f);
        Stage.Box(barrel.gameObject, 1f, 1f);
        barrel.health = 1000;
        // The crate at the origin takes a bullet and a grenade, so 100 - 10 - 80 = 10. The bomb at
        // x = 5 clears all 1000 of the barrel's health.
        Hit("BulletLMG", 0f, 0f);
        Hit("GrenadeExplosion", 0f, 0f);
        Hit("TimeBomb", 5f, 0f);
        Engine.Step();
        Assert.Equal(10, crate.health);
        Assert.True(barrel == null);
        // One more bullet takes the crate from 10 to 0, and it is destroyed.
        Hit("BulletSmall", 0f, 0f);
        Engine.Step();
        Assert.True(crate == null);
    }

    [Fact]
    public void OnlyTheEnteredZonesPointsSpawnAllTheirPrefabsWhileBelowTheLimit()
    {
        var enemy = Engine.Prefab(new GameObject("Enemy"));
        enemy.AddComponent<EnemyAI>().enabled = false;
        var controller = Add<SpawnController>();
        controller.spawnLimit = 5;
        // There are sixteen zones, each 10 wide, placed 10 apart along x. Each zone has a left and
        // a right point, and each point holds two enemy prefabs on a one-second timer.
        var zones = new SpawnActivator[16];
        for (int i = 0; i < 16; i++)
        {
            var zone = zones[i] = Stage.Make<SpawnActivator>("Zone", null, i * 10f, 0f);
            zone.serial = i + 1;
            Stage.Box(zone.gameObject, 10f, 4f, true);
            zone.leftSpawnPoint = Add<SpawnPoint>("Left", zone.gameObject).gameObject;
            zone.rightSpawnPoint = Add<SpawnPoint>("Right", zone.gameObject).gameObject;
            foreach (var point in new[] { zone.leftSpawnPoint, zone.rightSpawnPoint })
            {
                point.GetComponent<SpawnPoint>().Soldiers = new[] { enemy, enemy };
                point.GetComponent<SpawnPoint>().targetTime = 1f;
            }
            // The controller holds its zones in numbered public fields, spawnActivationPoint_1 to
            // _16, so each zone is assigned by looking up its field name.
            typeof(SpawnController).GetField("spawnActivationPoint_" + (i + 1)).SetValue(controller, zone);
        }
        // x = 12 lies in the second zone, so the activation serial becomes 2.
        Hit("Player", 12f, 1f);
        Engine.Step();
        Engine.Step();
        Assert.Equal(2, controller.activationSerial);
        // Only the entered zone's points are active, and its neighbours stay off.
        Assert.Equal(new[] { false, true, false }, zones.Take(3).Select(z => z.leftSpawnPoint.activeSelf));
        Assert.True(zones[1].rightSpawnPoint.activeSelf);
        Engine.Run(1f);
        // Spawned enemies are counted by their EnemyAI component: four after one second, eight
        // after four seconds. After that, both points have gone inactive.
        Assert.Equal(4, Object.FindObjectsOfType<EnemyAI>().Length);
        Engine.Run(3f);
        Assert.Equal(8, Object.FindObjectsOfType<EnemyAI>().Length);
        Assert.False(zones[1].leftSpawnPoint.activeSelf || zones[1].rightSpawnPoint.activeSelf);
    }

    [Fact]
    public void EffectsRemoveThemselvesAfterTheirTimeDetachingChildrenWhenSet()
    {
        var blood = Add<BloodSplatter>();
        blood.destroyTime = 0.5f;
        var flash = Add<TimedObjectDestructor>();
        // m_DetachChildren is private, so it is set through reflection. With it set, destroying
        // the flash leaves the smoke in the scene with no parent.
        typeof(TimedObjectDestructor).GetField("m_DetachChildren", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(flash, true);
        var smoke = new GameObject("Smoke");
        smoke.transform.parent = flash.transform;
        // At 0.6 s the blood, with its 0.5 s lifetime, is gone, while the flash still exists until
        // the later run.
        Engine.Run(0.6f);
        Assert.True(blood == null);
        Assert.True(flash != null);
        Engine.Run(0.5f);
        Assert.True(flash == null);
        Assert.True(smoke != null && smoke.transform.parent == null);
    }

    [Fact]
    public void PlatformerUserControlMovesItsCharacterByTheAxisAndJumpsOnTheButton()
    {
        var ground = Stage.Make<Transform>("Ground", null, 0f, -0.5f).gameObject;
        ground.layer = Stage.GroundLayer;
        Stage.Box(ground, 100f, 1f);
        var control = Stage.Make<Platformer2DUserControl>("Robot", null, 0f, 1f);
        var body = control.gameObject.AddComponent<Rigidbody2D>();
        Stage.Box(control.gameObject, 1f, 2f);
        var character = control.GetComponent<PlatformerCharacter2D>();
        character.groundCheck = Stage.Make<Transform>("GroundCheck", control.gameObject, 0f, -1f);
        // The layer mask has only the ground layer's bit set, so the ground check one unit below
        // the robot detects the ground box.
        character.whatIsGround = 1 << Stage.GroundLayer;
        // An axis of -1 moves the robot left and flips it, so localScale.x becomes -1.
        CrossPlatformInputManager.SetAxis("Horizontal", -1f);
        Engine.Run(0.1f);
        Assert.True(control.transform.position.x < -0.5f);
        Assert.Equal(-1f, control.transform.localScale.x);
        CrossPlatformInputManager.SetButtonDown("Jump");
        Engine.Step();
        Engine.Step();
        // Two steps after the button press, upward velocity exceeds 5.
        Assert.True(body.velocity.y > 5f);
    }
}
