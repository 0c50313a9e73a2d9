/*
 * Runs a thrown grenade's lifetime. At spawn it pushes the rigidbody toward the side the player
 * faces. After blastDelay it plays the blast sound and both animations and stops the body, then
 * destroys the grenade after explosionDuration.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GrenadeBlaster : MonoBehaviour {
	public float throwingHeight;
	public float throwingSpeed;
	public float blastDelay;
	public float explosionDuration;

	private Animator animGrenade;
	public Animator explosionAnim;
	public AudioSource explosionsound;

	public PlayerController playerController;

	

	// Use this for initialization
	void Start () {

		animGrenade = GetComponent<Animator> ();
		explosionsound = GetComponent<AudioSource> ();

		playerController = FindObjectOfType<PlayerController> ();

		if (playerController.playerState == PlayerController.PlayerState.righsidefaced) 
		{
			// A Force-mode push applied once changes velocity by force times the fixed time step
			// over mass: 500 at 0.02 s with mass 1 gives 10 units per second.
			GetComponent<Rigidbody2D> ().AddForce (new Vector2 (throwingSpeed, throwingHeight), ForceMode2D.Force);
		} 
		else if (playerController.playerState == PlayerController.PlayerState.leftsidefaced) 
		{
			GetComponent<Rigidbody2D> ().AddForce (new Vector2 (-throwingSpeed, throwingHeight), ForceMode2D.Force);
		} 



		StartCoroutine (BlastTimer (blastDelay));
	}


	IEnumerator BlastTimer(float delaytime){
		yield return new WaitForSeconds (delaytime);
		 StartCoroutine (DestroyTimer (explosionDuration));
	}

	IEnumerator DestroyTimer(float destroytime){
		blustsound ();
		animGrenade.SetTrigger ("Blast");
		explosionAnim.SetTrigger ("Blast");
		// Zeroing the velocity holds the grenade in place while the explosion animation plays.
		this.GetComponent<Rigidbody2D> ().velocity = Vector2.zero;
		yield return new WaitForSeconds (destroytime);
		Destroy (this.gameObject);
	}

	public void blustsound()
	{
		if (MainMenuManager.soundSt == MainMenuManager.SoundSt.On) 
		{
			explosionsound.Play ();
		}
	}


}
