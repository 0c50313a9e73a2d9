/*
 * Fires the Animator's Blast trigger after timeToBlast seconds and destroys the object impactTime
 * seconds later. Both delays use WaitForSeconds, so they pause while Time.timeScale is 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TimeBomb : MonoBehaviour
{
    public float timeToBlast;
    public float impactTime;
    Animator animT_Bomb;
    // Start is called before the first frame update
    void Start()
    {        
        animT_Bomb = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        StartCoroutine(BlastTimer(timeToBlast));
        StartCoroutine(DestroyTimer(timeToBlast + impactTime));
    }

    IEnumerator BlastTimer(float delaytime)
    { 
        yield return new WaitForSeconds(delaytime);
        animT_Bomb.SetTrigger("Blast");
        
    }

    IEnumerator DestroyTimer(float destroytime)
    {
        
        yield return new WaitForSeconds(destroytime);
        Destroy(gameObject);

    }
}
