/*
 * Tracks an enemy's health and runs its death. Bullet scripts subtract their own damage, so a
 * bullet-tagged trigger here only checks health, while grenade and time-bomb triggers subtract
 * their damage in this script. A kill plays the death sound, adds pointstogive to the score,
 * disables the EnemyAI and starts Death, which waits deathDelay, destroys the object and awards XP
 * by enemy type. An object named General also unlocks the next stage and updates GPGManager
 * achievements.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyHealth : MonoBehaviour {

	public int health;
	public int bulletLMG_Damage;
	public int bulletHMG_Damage;
	public int bulletSmall_Damage;
	public int grenade_Damage;
	public int timeBomb_Damage;

	Animator enemyAnim;
	public float deathDelay;
	public EnemyAI enemyController;
	public AudioSource DeadSound;
	public GameObject LevelUp;
	public int pointstogive;
	public BoxCollider2D body;
	// Use this for initialization
	void Start () 
	{

		enemyAnim = GetComponent<Animator>();
		DeadSound = GetComponent<AudioSource> ();

		

				
	}

	public void DeadSound_()
	{
		

		if (MainMenuManager.soundSt == MainMenuManager.SoundSt.On) 
		{
			DeadSound.Play ();
		}
	}

	void KillEnemy()
	{
		// Destroy takes effect at the end of the frame, so the XP and stage code below still runs.
		Destroy (this.gameObject);

		if(enemyController.enemy_Type == EnemyAI.EnemyType.soilder)
		{

			XP_Manager.AddsoilderXp ();
		}
		else if(enemyController.enemy_Type == EnemyAI.EnemyType.captain)
		{
			XP_Manager.AddCaptainXp ();


		}
		else if(enemyController.enemy_Type == EnemyAI.EnemyType.General)
		{
			XP_Manager.AddGeneralXp ();


		}
		else if(enemyController.enemy_Type == EnemyAI.EnemyType.Tank)
		{
			XP_Manager.AddTankDestroyXp ();
		}

		// Each stage unlocks the next one's key: clearing Stage_1 sets Stage2L to 1, and so on up
		// to Stage_5, which sets Stage6L.
		if (gameObject.name == "General") {
			XP_Manager.addtoTotalXp ();
			print ("XP added");
			if(SelectStageManager.stages == SelectStageManager.Stages.Stage_1)
			{
					PlayerPrefs.SetInt ("Stage2L", 1);
					GPGManager.UpdateAchivmentboss1 ();
					GPGManager.UpdateAchivmentS1 ();
			}
			else if(SelectStageManager.stages == SelectStageManager.Stages.Stage_2)
			{
					PlayerPrefs.SetInt ("Stage3L", 1);
					GPGManager.UpdateAchivmentboss2 ();
					GPGManager.UpdateAchivmentS2 ();
			}
			else if(SelectStageManager.stages == SelectStageManager.Stages.Stage_3)
			{
					PlayerPrefs.SetInt ("Stage4L", 1);
					GPGManager.UpdateAchivmentboss3 ();
					GPGManager.UpdateAchivmentS3 ();
			}
			else if(SelectStageManager.stages == SelectStageManager.Stages.Stage_4)
			{
					PlayerPrefs.SetInt ("Stage5L", 1);
					GPGManager.UpdateAchivmentboss4 ();
					GPGManager.UpdateAchivmentS4 ();
			}

			else if(SelectStageManager.stages == SelectStageManager.Stages.Stage_5)
			{
					PlayerPrefs.SetInt ("Stage6L", 1);
					GPGManager.UpdateAchivmentboss5 ();
			}

			LevelUp.SetActive (true);
		}
	}
	IEnumerator Death(float delay)
	{
		// Die is set before the wait so the guard in OnTriggerEnter2D blocks scoring again during
		// the delay.
		enemyController.enemy_Mode = EnemyAI.Enemy_Mode.Die;
		enemyController.enabled = false;
		enemyAnim.SetTrigger ("IsDead");
		yield return new WaitForSeconds(delay);
		KillEnemy ();
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		// A dying enemy is already scored; later hits during its death delay count for nothing.
		if (enemyController.enemy_Mode == EnemyAI.Enemy_Mode.Die)
			return;

		// For bullet tags, health is only tested here and never reduced.
		if (other.tag == "BulletLMG" && health <= 0)
		{
			
			DeadSound_ ();

			GameManager.Score += pointstogive;
			enemyController.enabled = false;

			StartCoroutine (Death (deathDelay));
			
		}

		if (other.tag == "BulletHMG" && health <= 0)
		{
			
			DeadSound_ ();
			
			GameManager.Score += pointstogive;
			enemyController.enabled = false;
			
			StartCoroutine (Death (deathDelay));
			
		}

		if (other.tag == "BulletSmall" && health <= 0)
		{
			
			DeadSound_ ();
			
			GameManager.Score += pointstogive;
			enemyController.enabled = false;
			
			StartCoroutine (Death (deathDelay));
			
		}

		if (other.tag == "GrenadeExplosion" )
		{
			// With health 30 and grenade_Damage 50, health becomes -20 and the kill happens on
			// this same trigger.
			health -= grenade_Damage;

			if(health <= 0)
			{
				
			DeadSound_ ();


				GameManager.Score += pointstogive;
			enemyController.enabled = false;

			StartCoroutine (Death (deathDelay));
			}

		}

		if (other.tag == "TimeBomb" )
		{
			health -= timeBomb_Damage;

			if(health <= 0)
			{
				
			DeadSound_ ();
			
			GameManager.Score += pointstogive;
			enemyController.enabled = false;
			
			StartCoroutine (Death (deathDelay));
			}

		}

	}
}
