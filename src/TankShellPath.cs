/*
 * Moves a projectile along its local x axis each frame and handles its trigger hits. It destroys
 * itself on touching a BulletDestroyer, an Enemy box collider or a Player box collider, and
 * subtracts bulletDamage from enemies only.
 */
using UnityEngine;

public class TankShellPath : MonoBehaviour
{
    public float bulletSpeed;
    public int bulletDamage;
    public GameObject blood;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // bulletSpeed is distance per frame, because it is not multiplied by Time.deltaTime.
        transform.Translate(bulletSpeed, 0, 0);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "BulletDestroyer")
        {
            Destroy(gameObject);
        }

        if (other.tag == "Enemy" && other is BoxCollider2D)
        {
            other.GetComponent<EnemyHealth>().health = other.GetComponent<EnemyHealth>().health - bulletDamage;
            Instantiate(blood, transform.position, transform.rotation); // Bloodfx
            Destroy(gameObject);
        }
        else if (other.tag == "Player" && other is BoxCollider2D)
        {
            Instantiate(blood, transform.position, transform.rotation); // Bloodfx
            Destroy(gameObject);
        }



    }
}
