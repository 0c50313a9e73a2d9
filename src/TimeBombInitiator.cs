/*
 * On contact with a Player-tagged collider, spawns timeBomb at this object's pose and then
 * destroys this object.
 */
using UnityEngine;

public class TimeBombInitiator : MonoBehaviour
{
    public GameObject timeBomb;

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            Instantiate(timeBomb, transform.position, transform.rotation);
            Destroy(gameObject);
        }
    }
}
