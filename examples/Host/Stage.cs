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
        public GameObject GameOver, LevelUp, ExtraLife, PauseMenu;
        public Text GrenadeCount;

        /// <summary>A new object named name holding a T, at x, y under parent (or in the scene's root).</summary>
        public static T Make<T>(string name, GameObject parent = null, float x = 0f, float y = 0f) where T : Component
        {
            var g = new GameObject(name);
            if (parent != null) g.transform.parent = parent.transform;
            g.transform.localPosition = new Vector3(x, y);
            return typeof(T) == typeof(Transform) ? (T)(Component)g.transform : g.AddComponent<T>();
        }

        /// <summary>A box collider of the given size on g.</summary>
        public static BoxCollider2D Box(GameObject g, float width, float height, bool trigger = false, float offsetX = 0f)
        {
            var box = g.AddComponent<BoxCollider2D>();
            box.size = new Vector2(width, height);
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
            return Engine.Prefab(path.gameObject);
        }

        public static GameObject EffectPrefab(string name)
        {
            var effect = Make<BloodSplatter>(name);
            effect.destroyTime = 0.5f;
            return Engine.Prefab(effect.gameObject);
        }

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

        public static Stage Build()
        {
            var s = new Stage();
            SelectStageManager.stages = SelectStageManager.Stages.Stage_1;
            var groundMask = (LayerMask)(1 << GroundLayer);
            s.Ground = Make<Transform>("Ground", null, 50f, -0.5f).gameObject;
            s.Ground.layer = GroundLayer;
            Box(s.Ground, 200f, 1f);

            var blood = EffectPrefab("Blood");
            var flash = Engine.Prefab(Make<TimedObjectDestructor>("MuzzleFlash").gameObject);

            // The stage's managers, panels and labels.
            s.Game = Make<GameManager>("GameManager");
            s.Game.currentstageno = 3;
            s.Game.ScoreTxt = Make<Text>("Score");
            s.Game.ScoreTxt_pause = Make<Text>("PauseScore");
            s.Game.ScoreTxt_levelUP = Make<Text>("LevelUpScore");
            s.Game.GameOver = Make<Text>("GameOverScore");
            s.Game.healthSlider = Make<Slider>("HealthBar");
            s.Game.healthSlider.maxValue = 600f;
            s.Game.healthSlider.value = 600f;
            s.Game.Bg_Music = Make<AudioSource>("Music");
            s.Game.Bg_Ev_Music = Make<AudioSource>("AmbientMusic");
            s.PauseMenu = s.Game.Pausemenu = new GameObject("PauseMenu");
            s.GameOver = new GameObject("GameOver");
            s.LevelUp = new GameObject("LevelUp");
            s.Ads = Make<unityadsmanager>("AdsManager");
            s.ExtraLife = s.Ads.WatchManager = new GameObject("ExtraLifeOffer");
            var watch = Make<Button>("WatchAd", s.ExtraLife);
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
            s.Player.groundLayer = groundMask;
            s.Player.groundCheckRadius = 0.2f;
            s.Player.groundCheck = Make<Transform>("GroundCheck", player, 0f, -1f);
            s.Player.sideCheck = Make<Transform>("SideCheck", player, 0.7f, 0f);
            s.Player.Head = Make<Transform>("Head", player, 0f, 0.8f);
            s.Player.LeftHand = Make<Transform>("LeftHand", player, 0.3f, 0.4f);
            s.Player.RightHand = Make<Transform>("RightHand", player, 0.4f, 0.4f);
            s.Player.up = s.Pose("Up", player, 90f);
            s.Player.up45 = s.Pose("Up45", player, 45f);
            s.Player.forward = s.Pose("Forward", player, 0f);
            s.Player.down45 = s.Pose("Down45", player, -45f);
            s.Player.grenadesLeft = 3;
            s.Player.grenadeMaxLimit = 5;
            s.Player.timeBombLeft = 1;
            s.Player.timeBombMaxLimit = 3;
            s.Player.grenadeSprite = new GameObject("GrenadeIcon");
            s.Player.timeBombSprite = new GameObject("TimeBombIcon");
            s.GrenadeCount = Make<Text>("GrenadeCount");
            s.GrenadeCount.gameObject.AddComponent<grandecount>().PC = s.Player;

            s.Gun = Make<Shooter>("ShootingPoint", player, 1f, 0.5f);
            s.Gun.gameObject.AddComponent<AudioSource>();
            s.Gun.bulletType = 1;
            s.Gun.bullet = BulletPrefab("Bullet", "BulletLMG", 0.5f, 20, blood);
            s.Gun.bulletUltra = BulletPrefab("BulletUltra", "BulletHMG", 0.5f, 40, blood);
            s.Gun.muzzleFlash = flash;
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
            grenade.explosionAnim = Make<Animator>("Explosion", grenade.gameObject);
            s.Player.grenade = Engine.Prefab(grenade.gameObject);

            s.PlayerHealth = player.AddComponent<PlayerHealth>();
            s.PlayerHealth.health = 600;
            s.PlayerHealth.bulletLMG_Damage = 20;
            s.PlayerHealth.bulletHMG_Damage = 40;
            s.PlayerHealth.bulletSmall_Damage = 10;
            s.PlayerHealth.grenade_Damage = 100;
            s.PlayerHealth.timeBomb_Damage = 200;
            s.PlayerHealth.deathDelay = 1f;
            s.PlayerHealth.GameOver = s.GameOver;
            s.PlayerHealth._unityadsmanager = s.Ads;
            s.PlayerHealth.watch_ads = watch;

            // The boss, at x = 20 facing left toward the player, its shooting area 16 wide ahead.
            s.GeneralAI = Make<EnemyAI>("General", null, 20f, 1f);
            var general = s.GeneralAI.gameObject;
            general.tag = "Enemy";
            general.transform.localScale = new Vector3(-1f, 1f, 1f);
            general.AddComponent<Rigidbody2D>();
            var body = Box(general, 1f, 2f);
            general.AddComponent<Animator>();
            general.AddComponent<AudioSource>();
            s.GeneralAI.enemy_Type = EnemyAI.EnemyType.General;
            s.GeneralAI.enemy_Mode = EnemyAI.Enemy_Mode.idle;
            s.GeneralAI.moveSpeed = 2f;
            s.GeneralAI.jumpHeight = 6f;
            s.GeneralAI.groundLayer = groundMask;
            s.GeneralAI.groundCheckRadius = 0.2f;
            s.GeneralAI.groundCheck = Make<Transform>("GroundCheck", general, 0f, -1f);
            s.GeneralAI.groundEndCheck = Make<Transform>("GroundEndCheck", general, 0.8f, -1f);
            s.GeneralAI.groundSideCheck = Make<Transform>("GroundSideCheck", general, 0.8f, 0f);
            s.GeneralAI.Head = Make<Transform>("Head", general, 0f, 0.8f);
            s.GeneralAI.LeftHand = Make<Transform>("LeftHand", general, 0.3f, 0.4f);
            s.GeneralAI.RightHand = Make<Transform>("RightHand", general, 0.4f, 0.4f);

            s.GeneralGun = Make<EnemyBulletShooter>("ShootingPoint", general, 0.9f, 0.5f);
            s.GeneralGun.transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
            s.GeneralGun.gameObject.AddComponent<AudioSource>();
            s.GeneralAI.shooting_Area = Box(s.GeneralGun.gameObject, 16f, 4f, true, 8f);
            s.GeneralGun.bullet = BulletPrefab("EnemyBullet", "EnemyBulletLMG", 0.3f, 20, blood);
            s.GeneralGun.muzzleFlash = flash;
            s.GeneralGun.enemyAI = s.GeneralAI;
            s.GeneralGun.firingfrequency = 0.5f;
            s.GeneralGun.shootingInterval = 1f;
            s.GeneralAI.shootingPoint = s.GeneralGun.gameObject;

            s.General = general.AddComponent<EnemyHealth>();
            s.General.health = 200;
            s.General.deathDelay = 1f;
            s.General.pointstogive = 500;
            s.General.enemyController = s.GeneralAI;
            s.General.LevelUp = s.LevelUp;
            s.General.body = body;
            return s;
        }
    }
}
