/*
 * When the Player enters, turns on its enemy group and destroys itself, so it triggers once.
 */
using UnityEngine;

public class EnemyActivator : MonoBehaviour {
	public GameObject EnemyGroup;

	private void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.tag == "Player") 
		{
			EnemyGroup.SetActive (true);
			Destroy (this.gameObject);



		}
	}
}
