/*
 * Tracks the player's hit points against tagged enemy projectiles, explosions and enemy contact,
 * mirrors each change onto the GameManager health bar, and regenerates slowly over time. When
 * health reaches zero before any ad was watched, the game pauses and offers an extra life through
 * the ads manager; once WatchedAds is set, a zero runs the death sequence straight away. The death
 * sequence plays sound and vibration per menu settings, disables the PlayerController and stops
 * its body, then after deathDelay credits XP, shows the game-over screen and freezes time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class PlayerHealth : MonoBehaviour
{

    public int health;
    public unityadsmanager _unityadsmanager;
    /// <summary>
    /// Damage per hit for each enemy projectile tag; contact with an Enemy-tagged object uses a
    /// fixed 10 instead.
    /// </summary>
    public int bulletLMG_Damage;
    public int bulletHMG_Damage;
    public int bulletSmall_Damage;
    public int grenade_Damage;
    public int timeBomb_Damage;


    /// <summary>
    /// Countdown in seconds to the next regeneration tick; Update refills it to 1 after each tick.
    /// </summary>
    public float temptime = 1f;

    public GameObject GameOver;
    private Animator playerAnim;
    public float deathDelay;
    private PlayerController playerController;

    public GameManager gamemanager;

    //Sound effect for player dead
    public AudioSource DeadSound;
    public Button watch_ads;

    void Start()
    {    
        DeadSound = GetComponent<AudioSource>();
        playerAnim = GetComponent<Animator>();
        // The controller and game manager are looked up once here and are used by hits and
        // regeneration without further checks, so both are expected to be in the scene.
        playerController = FindObjectOfType<PlayerController>();
        gamemanager = FindObjectOfType<GameManager>();

    }
    //Player in death sound effect
    public void DeadSound_()
    {
        // Sound and vibration both follow the static settings on MainMenuManager and are skipped
        // when switched off there.
        if (MainMenuManager.soundSt == MainMenuManager.SoundSt.On)
        {
            DeadSound.Play();
        }
    }

    //For Vibration when player dies
    public void Vib_eff()
    {
        if (MainMenuManager.vibrationSt == MainMenuManager.VibrationSt.On)
        {
            Handheld.Vibrate();
        }
    }

    /// <summary>
    /// Final step of dying: XP is credited, the game-over screen shown, and timeScale set to 0 so
    /// scaled time and physics stop behind it.
    /// </summary>
    void KillPlayer()
    {
        XP_Manager.addtoTotalXp();
        print("XP added " + XP_Manager.tempXp);
        GameOver.SetActive(true);
        Time.timeScale = 0;
        GameManager.gameState = GameManager.GameState.GameOver;

    }

    IEnumerator Death(float delay)
    {
        playerAnim.SetTrigger("IsDead");
        // WaitForSeconds counts scaled time, so this delay only elapses while timeScale is above
        // 0; ExtralifeUIreturn sets it back to 1 before starting this coroutine.
        yield return new WaitForSeconds(delay);
        KillPlayer();
        
        

    }

    /// <summary>
    /// Called on each zero-health hit. The extra-life panel opens and time freezes only while no ad
    /// has been watched; the watch button is enabled only when the ads manager reports an ad ready.
    /// </summary>
    public void ExtralifeUI()
    {
        if (!_unityadsmanager.WatchedAds)
        {
            Time.timeScale = 0;
            _unityadsmanager.WatchManager.SetActive(true);
        }

        if (!_unityadsmanager.CheckIfAdisReady())
        {
            watch_ads.interactable = false;
        }

        else if (_unityadsmanager.CheckIfAdisReady())
        {
            watch_ads.interactable = true;
        }
    }

    public void ExtralifeUIreturn()
    {
        
        // Decline path from the extra-life panel: the panel closes and time resumes so the death
        // delay can elapse.
        _unityadsmanager.WatchManager.SetActive(false);
        
        // Declining the offer counts as having watched and runs the death sequence.
        _unityadsmanager.WatchedAds = true;
        
        Time.timeScale = 1;
        DeadSound_();
        Vib_eff();
        playerController.enabled = false;
        playerController.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        StartCoroutine(Death(deathDelay));
    }

    /// <summary>
    /// Accepting the extra life: health becomes 650 and the bar rises by 650, above the 600
    /// regeneration ceiling, then the rewarded ad is shown and WatchedAds set, so the next zero
    /// kills without another offer.
    /// </summary>
    public void Extralife()
    {
        
        health = 650;
        gamemanager.IncreaseHealth(650);  
        _unityadsmanager.ShowAdRew();
        _unityadsmanager.WatchedAds = true;
    }

    private void Update()
    {
        // Every second while health is under 600, 15 is added to health and the bar. Example: at
        // 590 a tick gives 605, clamped to 600; at 650 after an extra life no tick runs until
        // health falls below 600.
        temptime -= Time.deltaTime;
        if (temptime < 0f && health <600)
        {
            health = health + 15;
            gamemanager.IncreaseHealth(15);
            temptime = 1f;
            
            if(health > 600)
            {
                health = 600;
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // The controller is off only while the death plays; a hit then would start it again.
        if (!playerController.enabled)
            return;

        // Each branch subtracts its damage from health and the bar, and at zero or below opens the
        // extra-life offer and, if an ad was already watched, starts the death sequence.
        if (other.tag == "EnemyBulletLMG")
        {
            health -= bulletLMG_Damage;
            gamemanager.ReduceHealth(bulletLMG_Damage);
            if (health <=0)
            {
                ExtralifeUI();
                
                // On the first death WatchedAds is still false here, so the player stays at zero
                // or less health while the paused offer waits for Extralife or ExtralifeUIreturn.
                if (_unityadsmanager.WatchedAds)
                {
                    DeadSound_();
                    Vib_eff();
                    playerController.enabled = false;
                    playerController.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                    StartCoroutine(Death(deathDelay));
                }
                
            }
            
        }

        if (other.tag == "EnemyBulletHMG")
        {
            health -= bulletHMG_Damage;
            gamemanager.ReduceHealth(bulletHMG_Damage);
            if (health <= 0)
            {
                ExtralifeUI();
                if (_unityadsmanager.WatchedAds)
                {
                    DeadSound_();
                    Vib_eff();
                    playerController.enabled = false;
                    playerController.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                    StartCoroutine(Death(deathDelay));
                }
                
            }
            
        }

        if (other.tag == "EnemyBulletSmall")
        {
            health -= bulletSmall_Damage;
            gamemanager.ReduceHealth(bulletSmall_Damage);
            if (health <= 0)
            {
                ExtralifeUI();
                if (_unityadsmanager.WatchedAds)
                {
                    DeadSound_();
                    Vib_eff();
                    playerController.enabled = false;
                    playerController.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                    StartCoroutine(Death(deathDelay));
                }
                
            }

        }

        if (other.tag == "GrenadeExplosion")
        {
            health -= grenade_Damage;
            gamemanager.ReduceHealth(grenade_Damage);
            if (health <= 0)
            {
                ExtralifeUI();
                if (_unityadsmanager.WatchedAds)
                {
                    DeadSound_();
                    Vib_eff();
                    playerController.enabled = false;
                    playerController.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                    StartCoroutine(Death(deathDelay));
                }
            }

        }
        if (other.tag == "TimeBomb")
        {
            health -= timeBomb_Damage;
            gamemanager.ReduceHealth(timeBomb_Damage);
            if (health <= 0)
            {
                ExtralifeUI();
                if (_unityadsmanager.WatchedAds)
                {
                    DeadSound_();
                    Vib_eff();
                    playerController.enabled = false;
                    playerController.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                    StartCoroutine(Death(deathDelay));
                }
                
            }
        }


        if (other.gameObject.tag == "Enemy")
        {
            // Contact with an enemy takes 10 from health and from the health bar alike.
            health -= 10;
            gamemanager.ReduceHealth(10);
            if (health <= 0)
            {
                ExtralifeUI();
                if (_unityadsmanager.WatchedAds)
                {
                    DeadSound_();
                    Vib_eff();
                    playerController.enabled = false;
                    playerController.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                    StartCoroutine(Death(deathDelay));
                }
            }

        }
    }

}
