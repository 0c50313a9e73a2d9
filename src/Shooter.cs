/*
 * Spawns muzzle flashes and bullets at this object's position and rotation, with a weapon setup
 * chosen each frame by bulletType. Types 1 to 3 set sound pitch and fire interval; type 3 fires
 * the bulletUltra prefab, the others the plain bullet. Space fires one shot, holding Left Shift or
 * calling BurstFireOn keeps firing every FireRate seconds for types 2 and 3, and Shoot fires one
 * shot for the on-screen button.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Shooter : MonoBehaviour
{
    [SerializeField]

    public GameObject bullet;
    public GameObject bulletUltra;
    public GameObject muzzleFlash;
    public AudioSource BulletSound;
    /// <summary>
    /// Set by Left Shift or BurstFireOn and cleared by their counterparts; only types 2 and 3
    /// change it.
    /// </summary>
    bool IsActiveBurst;
    /// <summary>
    /// Counts down every frame, even while not bursting, so once the interval has passed the first
    /// burst shot fires on the very next frame.
    /// </summary>
    private float timer;
    public int bulletType;

    //Normal shoot delay time = 0.1;
    private float FireRate = 0.1f;

    // Start is called before the first frame update
    void Start()
    {
        timer = FireRate;
        BulletSound = GetComponent<AudioSource>();
        IsActiveBurst = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Setup is reapplied each frame so a bulletType change takes effect at once; any other
        // value keeps the previous pitch and rate.
        switch (bulletType)
        {
            case 1:
                BulletSound.pitch = 1f;
                FireRate = 0.1f;
                break;
            case 2:
                BulletSound.pitch = 1.4f;
                FireRate = 0.1f;
                break;
            case 3:
                BulletSound.pitch = 1.8f;
                FireRate = 0.08f;
                break;
        }

        //For LMG
        if (Input.GetKeyDown(KeyCode.Space))
        {
            // The Space shot always uses the plain bullet prefab, whatever bulletType is, and
            // ignores the timer.
            Instantiate(bullet, transform.position, transform.rotation);
            Instantiate(muzzleFlash, transform.position, transform.rotation);

            if (MainMenuManager.soundSt == MainMenuManager.SoundSt.On)
            {
                BulletSound.Play();
            }
        }

        
        timer -= Time.deltaTime;

        //For HMG
        if (IsActiveBurst == true && (timer < 0))
        {

            // At 0.1 s and 60 frames per second the timer drops below zero after about seven
            // frames, roughly eight or nine shots a second; type 3's 0.08 s fires faster.
            Instantiate(muzzleFlash, transform.position, transform.rotation);
            
                switch (bulletType)
                {
                    case 1:
                        Instantiate(bullet, transform.position, transform.rotation);
                        break;

                    case 2:
                        Instantiate(bullet, transform.position, transform.rotation);
                        break;

                    case 3:
                        Instantiate(bulletUltra, transform.position, transform.rotation);
                        break;
                }
            

            if (MainMenuManager.soundSt == MainMenuManager.SoundSt.On)
            {
                BulletSound.Play();
            }

            // Refilling to FireRate rather than carrying over the leftover drops any overshoot, so
            // the real interval rounds up to whole frames.
            timer = FireRate;
        }



        if (Input.GetKeyDown(KeyCode.LeftShift))
        {
            if (bulletType == 2 || bulletType == 3)
            {
                IsActiveBurst = true;
            }
        }

        if (Input.GetKeyUp(KeyCode.LeftShift))
        {
            if (bulletType == 2 || bulletType == 3)
            {
                IsActiveBurst = false;
            }
        }
    }

    /// <summary>
    /// Same shot as one burst step but without the timer; a bulletType outside 1 to 3 gives a flash
    /// and sound with no bullet.
    /// </summary>
    public void Shoot()
    {
        Instantiate(muzzleFlash, transform.position, transform.rotation);      
        switch (bulletType)
        {
            case 1:
                Instantiate(bullet, transform.position, transform.rotation);
                break;

            case 2:
                Instantiate(bullet, transform.position, transform.rotation);
                break;

            case 3:
                Instantiate(bulletUltra, transform.position, transform.rotation);
                break;
        }

        if (MainMenuManager.soundSt == MainMenuManager.SoundSt.On)
        {
            BulletSound.Play();
        }

    }

    IEnumerator BulletDelay(float delayTime)
    {
        yield return new WaitForSecondsRealtime(delayTime);
    }

    /// <summary>
    /// Button equivalents of pressing and releasing Left Shift.
    /// </summary>
    public void BurstFireOn()
    {
        if (bulletType == 2 || bulletType == 3)
        {
            IsActiveBurst = true;
        }
    }
    public void BurstFireOff()
    {
        if (bulletType == 2 || bulletType == 3)
        {
            IsActiveBurst = false;
        }
    }
}
