using UnityEngine;

public class SpawnPoint : MonoBehaviour
{
    public GameObject[] Soldiers; //Spawned Enemies    
    public float targetTime; //Spawn Rate
    public float counter;

    // Start is called before the first frame update
    void Start()
    {
        counter = 1f;
    }

    void OnEnable()
    {
        // Resetting to 1 means the first wave comes one second after the point is enabled, then
        // one every targetTime seconds.
        counter = 1f;
    }

    // Update is called once per frame
    void Update()
    {
        counter -= Time.deltaTime;
        if (counter <= 0)
        {
            Spawn();
            counter = targetTime;
        }
    }

    void Spawn()
    {
        // Each tick spawns one copy of every prefab in Soldiers. An empty array spawns nothing.
        foreach (GameObject enemy in Soldiers)
        {
            Instantiate(enemy, transform.position, transform.rotation);
        }
    }
}
