/*
 * Launches a bullet with a Rigidbody2D velocity that is set once at spawn, pointing toward the
 * side the PlayerController faces. It then counts a lifetime down every frame and, on touching a
 * tagged trigger, damages an enemy, spawns blood and destroys itself.
 */
using UnityEngine;


public class BulletPathTier2 : MonoBehaviour {


	public float velocity;

	private Rigidbody2D bullet;
	public float bulletSpeed;
	public int bulletDamage;
	public float destroyTime;
	public GameObject blood;




	// Use this for initialization
	void Start () {



		bullet = GetComponent<Rigidbody2D> ();

		// The direction comes from the player's facing state, not from the bullet's rotation; if
		// neither state matches, the rigidbody keeps the velocity it already had.
		if (FindObjectOfType<PlayerController> ().playerState == PlayerController.PlayerState.righsidefaced)
		{
			bullet.velocity = new Vector2 (velocity, 0);

		}

		else if (FindObjectOfType<PlayerController> ().playerState == PlayerController.PlayerState.leftsidefaced)
		{
			bullet.velocity = new Vector2 (-velocity, 0);

		}

	}

	// Update is called once per frame
	void Update () {




		// Subtracting 0.02 each frame makes the lifetime a frame count, so a destroyTime of 1
		// lasts about 50 frames.
		destroyTime -= 0.02f;
		if (destroyTime <= 0) {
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
