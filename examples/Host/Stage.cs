/*
 * Builds stage 1 in code and keeps handles on the pieces the host reads or steers. Build first
 * sets the static stage selection, then lays the ground on layer 8 and creates the GameManager
 * with its labels, slider and hidden panels. It then assembles the player with aim poses, gun,
 * grenade prefab and PlayerHealth, and finally the General through Enemy. Make, Box, BulletPrefab
 * and EffectPrefab are the shared helpers. Every prefab is pulled out of the scene by
 * Engine.Prefab, so the template itself gets no frame calls and serves only as a source for
 * copies.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

namespace Host
{
    /// <summary>
    /// Stage 1 (scene 3) built in code the way its scene holds it: the ground, the player with its
    /// gun and grenade launcher, the stage's managers and panels, and the boss "General" ahead.
    /// </summary>
    public class Stage
    {
        /// <summary>
        /// Ground layer index; 1 &lt;&lt; 8 = 256 is the mask given to the player's and the
        /// General's groundLayer, so only objects on this layer match it, and the ground is placed
        /// on it.
        /// </summary>
        public const int GroundLayer = 8;
        public GameObject Ground;
        public PlayerController Player;
        public PlayerHealth PlayerHealth;
        public Shooter Gun;
        public GameManager Game;
        public unityadsmanager Ads;
        public XP_Manager Xp;
        public EnemyAI GeneralAI;
        public EnemyHealth General;
        public EnemyBulletShooter GeneralGun;
        /// <summary>
        /// Blood and Flash are prefabs kept out of the scene; the other four are panels, created
        /// hidden.
        /// </summary>
        public GameObject GameOver, LevelUp, ExtraLife, PauseMenu, Blood, Flash;
        public Text GrenadeCount;

        /// <summary>A new object named name holding a T, at x, y under parent (or in the scene's root).</summary>
        public static T Make<T>(string name, GameObject parent = null, float x = 0f, float y = 0f) where T : Component
        {
            var g = new GameObject(name);
            // Parent is set before localPosition, so x and y are relative to the parent, or world
            // coordinates when there is none.
            if (parent != null) g.transform.parent = parent.transform;
            g.transform.localPosition = new Vector3(x, y);
            // Every GameObject already carries a Transform, so Make<Transform> returns that one
            // instead of adding another; the cast through Component is needed because C# won't
            // convert Transform to T directly.
            return typeof(T) == typeof(Transform) ? (T)(Component)g.transform : g.AddComponent<T>();
        }

        /// <summary>A box collider of the given size on g.</summary>
        public static BoxCollider2D Box(GameObject g, float width, float height, bool trigger = false, float offsetX = 0f)
        {
            var box = g.AddComponent<BoxCollider2D>();
            box.size = new Vector2(width, height);
            // The offset moves the box centre along local x: width 16 with offset 8, as Enemy
            // uses, spans local x 0 to 16, all on one side of the object.
            box.offset = new Vector2(offsetX, 0f);
            box.isTrigger = trigger;
            return box;
        }

        /// <summary>A prefab, kept out of the scene: a trigger box carrying a BulletPath.</summary>
        public static GameObject BulletPrefab(string name, string tag, float speed, int damage, GameObject blood)
        {
            var path = Make<BulletPath>(name);
            path.gameObject.tag = tag;
            path.bulletSpeed = speed;
            path.bulletDamage = damage;
            path.destroyTime = 1f;
            path.blood = blood;
            Box(path.gameObject, 0.3f, 0.1f, true);
            // Engine.Prefab also removes the object's children from the scene, and the whole
            // bullet stays a template.
            return Engine.Prefab(path.gameObject);
        }

        public static GameObject EffectPrefab(string name)
        {
            var effect = Make<BloodSplatter>(name);
            effect.destroyTime = 0.5f;
            return Engine.Prefab(effect.gameObject);
        }

        /// <summary>
        /// Three child transforms named name 0, 1 and 2, all turned angle degrees about z; Build
        /// makes one set each for 90, 45, 0 and -45.
        /// </summary>
        Transform[] Pose(string name, GameObject parent, float angle)
        {
            var pose = new Transform[3];
            for (int i = 0; i < 3; i++)
            {
                pose[i] = Make<Transform>(name + " " + i, parent);
                pose[i].localRotation = Quaternion.Euler(0f, 0f, angle);
            }
            return pose;
        }

        /// <summary>
        /// An enemy standing on the ground at x, with its checks, its health, and its shooting
        /// point whose shooting area reaches 16 ahead of it.
        /// </summary>
        public static EnemyAI Enemy(string name, float x, bool facingLeft, EnemyAI.EnemyType type, EnemyAI.Enemy_Mode mode, GameObject blood, GameObject flash)
        {
            // At y = 1, a box 2 tall spans y 0 to 2, so its bottom rests on the ground's top at y
            // = 0.
            var ai = Make<EnemyAI>(name, null, x, 1f);
            var enemy = ai.gameObject;
            enemy.tag = "Enemy";
            // A negative x scale mirrors the enemy; Program reads facing from the same sign.
            enemy.transform.localScale = new Vector3(facingLeft ? -1f : 1f, 1f, 1f);
            enemy.AddComponent<Rigidbody2D>();
            var body = Box(enemy, 1f, 2f);
            enemy.AddComponent<Animator>();
            enemy.AddComponent<AudioSource>();
            ai.enemy_Type = type;
            ai.enemy_Mode = mode;
            ai.moveSpeed = 2f;
            ai.jumpHeight = 6f;
            ai.groundLayer = 1 << GroundLayer;
            ai.groundCheckRadius = 0.1f;
            // Local y -1 is the bottom edge of the 2-tall box; the end check sits 0.8 ahead at
            // that height, and the side check 0.8 ahead at mid-height.
            ai.groundCheck = Make<Transform>("GroundCheck", enemy, 0f, -1f);
            ai.groundEndCheck = Make<Transform>("GroundEndCheck", enemy, 0.8f, -1f);
            ai.groundSideCheck = Make<Transform>("GroundSideCheck", enemy, 0.8f, 0f);
            ai.Head = Make<Transform>("Head", enemy, 0f, 0.8f);
            ai.LeftHand = Make<Transform>("LeftHand", enemy, 0.3f, 0.4f);
            ai.RightHand = Make<Transform>("RightHand", enemy, 0.4f, 0.4f);

            var gun = Make<EnemyBulletShooter>("ShootingPoint", enemy, 0.9f, 0.5f);
            if (facingLeft) gun.transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
            gun.gameObject.AddComponent<AudioSource>();
            // The shooting area is a trigger on the shooting point, 16 wide and 4 tall, reaching
            // 16 along the point's own x axis from it.
            ai.shooting_Area = Box(gun.gameObject, 16f, 4f, true, 8f);
            // Each enemy gets its own bullet prefab: tag EnemyBulletLMG, speed 0.3, 20 damage.
            gun.bullet = BulletPrefab("EnemyBullet", "EnemyBulletLMG", 0.3f, 20, blood);
            gun.muzzleFlash = flash;
            gun.enemyAI = ai;
            gun.firingfrequency = 0.5f;
            gun.shootingInterval = 1f;
            ai.shootingPoint = gun.gameObject;

            // Added after the AI and the box exist, so health can hold both enemyController and
            // body.
            var health = enemy.AddComponent<EnemyHealth>();
            health.health = 200;
            health.deathDelay = 1f;
            health.pointstogive = 500;
            health.enemyController = ai;
            health.body = body;
            return ai;
        }

        public static Stage Build()
        {
            var s = new Stage();
            // A static value, set before any object is made; it stays in force across every object
            // built here.
            SelectStageManager.stages = SelectStageManager.Stages.Stage_1;
            // Centred at (50, -0.5); with the 200 × 1 box it spans x -50 to 150 and y -1 to 0.
            s.Ground = Make<Transform>("Ground", null, 50f, -0.5f).gameObject;
            s.Ground.layer = GroundLayer;
            Box(s.Ground, 200f, 1f);

            s.Blood = EffectPrefab("Blood");
            s.Flash = Engine.Prefab(Make<TimedObjectDestructor>("MuzzleFlash").gameObject);

            // The stage's managers, panels and labels.
            s.Game = Make<GameManager>("GameManager");
            // 3 is stage 1's scene index, as the class summary states.
            s.Game.currentstageno = 3;
            s.Game.ScoreTxt = Make<Text>("Score");
            s.Game.ScoreTxt_pause = Make<Text>("PauseScore");
            s.Game.ScoreTxt_levelUP = Make<Text>("LevelUpScore");
            s.Game.GameOver = Make<Text>("GameOverScore");
            s.Game.healthSlider = Make<Slider>("HealthBar");
            // Slider range 600 matches PlayerHealth.health, set to 600 further down.
            s.Game.healthSlider.maxValue = 600f;
            s.Game.healthSlider.value = 600f;
            s.Game.Bg_Music = Make<AudioSource>("Music");
            s.Game.Bg_Ev_Music = Make<AudioSource>("AmbientMusic");
            // The chained assignment stores the same object in the Stage and in the GameManager;
            // ExtraLife below is shared the same way with the ads manager.
            s.PauseMenu = s.Game.Pausemenu = new GameObject("PauseMenu");
            s.GameOver = new GameObject("GameOver");
            s.LevelUp = new GameObject("LevelUp");
            s.Ads = Make<unityadsmanager>("AdsManager");
            s.ExtraLife = s.Ads.WatchManager = new GameObject("ExtraLifeOffer");
            // The WatchAd button is a child of the extra-life offer, so it is hidden with it, and
            // PlayerHealth receives it as watch_ads.
            var watch = Make<Button>("WatchAd", s.ExtraLife);
            // All four panels start hidden; Program reports a panel only while it is activeSelf.
            foreach (var panel in new[] { s.PauseMenu, s.GameOver, s.LevelUp, s.ExtraLife }) panel.SetActive(false);
            s.Xp = Make<XP_Manager>("XPManager");

            // The player, standing on the ground at x = 0, facing right.
            s.Player = Make<PlayerController>("Player", null, 0f, 1f);
            var player = s.Player.gameObject;
            player.tag = "Player";
            player.AddComponent<Rigidbody2D>();
            Box(player, 1f, 2f);
            player.AddComponent<Animator>();
            player.AddComponent<AudioSource>();
            s.Player.moveSpeed = 5f;
            s.Player.jumpHeight = 8f;
            s.Player.groundLayer = 1 << GroundLayer;
            s.Player.groundCheckRadius = 0.1f;
            s.Player.groundCheck = Make<Transform>("GroundCheck", player, 0f, -1f);
            // 0.7 ahead at mid-height, just past the box's half-width of 0.5.
            s.Player.sideCheck = Make<Transform>("SideCheck", player, 0.7f, 0f);
            s.Player.Head = Make<Transform>("Head", player, 0f, 0.8f);
            s.Player.LeftHand = Make<Transform>("LeftHand", player, 0.3f, 0.4f);
            s.Player.RightHand = Make<Transform>("RightHand", player, 0.4f, 0.4f);
            s.Player.up = s.Pose("Up", player, 90f);
            s.Player.up45 = s.Pose("Up45", player, 45f);
            s.Player.forward = s.Pose("Forward", player, 0f);
            s.Player.down45 = s.Pose("Down45", player, -45f);
            // Grenades start at 3 of a 5 limit, time bombs at 1 of 3; Program prints grenadesLeft
            // every frame.
            s.Player.grenadesLeft = 3;
            s.Player.grenadeMaxLimit = 5;
            s.Player.timeBombLeft = 1;
            s.Player.timeBombMaxLimit = 3;
            s.Player.grenadeSprite = new GameObject("GrenadeIcon");
            s.Player.timeBombSprite = new GameObject("TimeBombIcon");
            s.GrenadeCount = Make<Text>("GrenadeCount");
            // The label's grandecount component gets the player it reads from.
            s.GrenadeCount.gameObject.AddComponent<grandecount>().PC = s.Player;

            s.Gun = Make<Shooter>("ShootingPoint", player, 1f, 0.5f);
            s.Gun.gameObject.AddComponent<AudioSource>();
            // Two bullet prefabs are set: BulletLMG with 20 damage and BulletUltra, tagged
            // BulletHMG, with 40; bulletType is set to 1.
            s.Gun.bulletType = 1;
            s.Gun.bullet = BulletPrefab("Bullet", "BulletLMG", 0.5f, 20, s.Blood);
            s.Gun.bulletUltra = BulletPrefab("BulletUltra", "BulletHMG", 0.5f, 40, s.Blood);
            s.Gun.muzzleFlash = s.Flash;
            s.Player.shootingPoint = s.Gun.gameObject;

            s.Player.grenadeShooter = Make<Transform>("GrenadeLauncher", player, 0.8f, 0.8f);
            var grenade = Make<GrenadeBlaster>("Grenade");
            grenade.gameObject.AddComponent<Rigidbody2D>();
            Box(grenade.gameObject, 0.3f, 0.3f);
            grenade.gameObject.AddComponent<Animator>();
            grenade.gameObject.AddComponent<AudioSource>();
            grenade.throwingSpeed = 300f;
            grenade.throwingHeight = 300f;
            grenade.blastDelay = 2f;
            grenade.explosionDuration = 1f;
            // The Explosion animator is a child of the grenade, so Engine.Prefab below takes it
            // out of the scene together with the grenade.
            grenade.explosionAnim = Make<Animator>("Explosion", grenade.gameObject);
            s.Player.grenade = Engine.Prefab(grenade.gameObject);

            s.PlayerHealth = player.AddComponent<PlayerHealth>();
            s.PlayerHealth.health = 600;
            // The hit damage PlayerHealth is given for each kind of weapon; the LMG and HMG
            // figures equal the player's own bullet damage of 20 and 40.
            s.PlayerHealth.bulletLMG_Damage = 20;
            s.PlayerHealth.bulletHMG_Damage = 40;
            s.PlayerHealth.bulletSmall_Damage = 10;
            s.PlayerHealth.grenade_Damage = 100;
            s.PlayerHealth.timeBomb_Damage = 200;
            s.PlayerHealth.deathDelay = 1f;
            // PlayerHealth gets the hidden GameOver panel and the ads manager.
            s.PlayerHealth.GameOver = s.GameOver;
            s.PlayerHealth._unityadsmanager = s.Ads;
            s.PlayerHealth.watch_ads = watch;

            // The boss, at x = 20 facing left toward the player.
            s.GeneralAI = Enemy("General", 20f, true, EnemyAI.EnemyType.General, EnemyAI.Enemy_Mode.idle, s.Blood, s.Flash);
            // Enemy hands back only the AI, so the gun and health are looked up on the objects it
            // built.
            s.GeneralGun = s.GeneralAI.shootingPoint.GetComponent<EnemyBulletShooter>();
            s.General = s.GeneralAI.GetComponent<EnemyHealth>();
            // The hidden LevelUp panel is handed to the General's health.
            s.General.LevelUp = s.LevelUp;
            return s;
        }
    }
}
