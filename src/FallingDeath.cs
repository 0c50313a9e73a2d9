/*
 * Handles falls: when the Player enters, the camera stops following; when the Player leaves, XP is
 * saved, the game-over object is shown, the state is set to GameOver and time is paused.
 */
using UnityEngine;
using UnityStandardAssets._2D;
public class FallingDeath : MonoBehaviour {
	public UnityStandardAssets._2D.Camera2DFollow camera;

	public GameObject GameOver;

	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.gameObject.tag == "Player")
		   {
			camera.enabled = false;
		}
	}

	void OnTriggerExit2D(Collider2D other)
	{
		if(other.gameObject.tag == "Player"){

			XP_Manager.addtoTotalXp();
			GameOver.SetActive (true);
			GameManager.gameState = GameManager.GameState.GameOver;
			Time.timeScale = 0;
		}
	}
}
