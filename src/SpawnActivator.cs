/*
 * When a Player-tagged object enters its trigger, reports its serial as activationSerial on the
 * scene's SpawnController; Activate and Deactivate switch its left and right spawn points on or
 * off together.
 */
using UnityEngine;

public class SpawnActivator : MonoBehaviour
{
    public int serial;

    public GameObject leftSpawnPoint;
    public GameObject rightSpawnPoint;

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            FindObjectOfType<SpawnController>().activationSerial = serial;
        }
    }

    public void Activate()
    {
        leftSpawnPoint.SetActive(true);
        rightSpawnPoint.SetActive(true);
    }

    public void Deactivate()
    {
        leftSpawnPoint.SetActive(false);
        rightSpawnPoint.SetActive(false);
    }
}
