/*
 * Works as an enemy's firing range. When the Player enters, it switches the linked EnemyAI to
 * shooting and starts calling Shoot repeatedly. When the Player leaves, it cancels those calls and
 * sends soldiers back to moving and every other type to idle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyBulletShooter : MonoBehaviour {

	[SerializeField]
	public GameObject bullet;
	public GameObject muzzleFlash;
	public EnemyAI enemyAI;
	public AudioSource BulletSound;
	public float firingfrequency;
	public float shootingInterval;





	// Use this for initialization
	void Start () {

		BulletSound = GetComponent<AudioSource> ();

		

	}
	
	void OnTriggerEnter2D(Collider2D other)
	{	

		if (other.gameObject.tag == "Player")
		{

			enemyAI.enemy_Mode = EnemyAI.Enemy_Mode.shooting;

			enemyAI.Player = other.gameObject;

			enemyAI.ShootingPoint = enemyAI.Player.transform;

			enemyAI.ShootingTrigger = true;


			// Firing starts only while the EnemyAI is still enabled, which EnemyHealth turns off
			// on death; firingfrequency is the first delay in seconds and shootingInterval is the
			// repeat period.
			if (enemyAI.enabled == true && enemyAI.enemy_Mode == EnemyAI.Enemy_Mode.shooting)
				InvokeRepeating ("Shoot", firingfrequency, shootingInterval);



		}



	}
	void OnTriggerExit2D(Collider2D other)
		{
		if (other.gameObject.tag == "Player")
		{
			if (enemyAI.enemy_Type == EnemyAI.EnemyType.soilder)
			{
				enemyAI.enemy_Mode = EnemyAI.Enemy_Mode.moving;
				enemyAI.ShootingTrigger = false;
				// CancelInvoke stops every pending Shoot call, including those left over from
				// repeated entries.
				CancelInvoke ("Shoot");

			} 
			else
			{
				enemyAI.enemy_Mode = EnemyAI.Enemy_Mode.idle;
				enemyAI.ShootingTrigger = false;
				CancelInvoke ("Shoot");

			}


		}


	}

	/// <summary>
	/// Spawns a bullet and a muzzle flash at this object's position and rotation; the sound plays
	/// only when the menu sound setting is On.
	/// </summary>
	public void Shoot()
	{

				Instantiate (bullet, transform.position, transform.rotation);
				Instantiate (muzzleFlash, transform.position, transform.rotation);
				if (MainMenuManager.soundSt == MainMenuManager.SoundSt.On) 
				{
					BulletSound.Play ();
				}
	}


	IEnumerator BulletDelay(float delayTime){


	
		



		yield return new WaitForSecondsRealtime (delayTime);
	}
}
