/*
 * Gives an object hit points that drop when tagged bullets (10), grenade explosions (80) or a time
 * bomb (all of it) enter its trigger, and destroys the object once health reaches zero or below.
 */
using UnityEngine;

public class Objecthealth : MonoBehaviour
{
    public int health;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "BulletLMG" || other.gameObject.tag == "BulletHMG" || other.gameObject.tag == "BulletSmall")
        {
            health -= 10;
        }
        else if (other.gameObject.tag == "GrenadeExplosion")
        {
            health -= 80;
        }
        
        else if (other.gameObject.tag == "TimeBomb")
        {
            health = 0;
        }
        if (health <= 0)
        {
            Destroy(this.gameObject);
        }
    }
}
