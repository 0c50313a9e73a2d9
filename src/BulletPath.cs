/*
 * Moves a bullet along its local x axis every frame, expires it on a countdown, and on touching a
 * tagged trigger damages an enemy, spawns the blood prefab and destroys itself.
 */
using UnityEngine;

public class BulletPath : MonoBehaviour {

	public float bulletSpeed;
	public int bulletDamage;
	public float destroyTime;
	public GameObject blood;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

		transform.Translate(bulletSpeed,0,0);

		// The countdown is per frame, not per second: a destroyTime of 1 runs out after about 50
		// frames, whatever the frame rate.
		destroyTime -= 0.02f;
		if(destroyTime <= 0)
		{
			Destroy (this.gameObject);
		}
		
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "BulletDestroyer")
		{
			Destroy (this.gameObject);
		}

		if (other.tag == "Enemy" && other is BoxCollider2D)
		{
			other.GetComponent<EnemyHealth> ().health -= bulletDamage;
			Instantiate (blood, transform.position, transform.rotation);
			Destroy (this.gameObject);

		}
		else if (other.tag == "Player" && other is BoxCollider2D)
		{
			Instantiate (blood, transform.position, transform.rotation);
			Destroy (this.gameObject);

		}

	}


}
