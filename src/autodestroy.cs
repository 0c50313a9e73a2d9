/*
 * Counts a timer down each frame and, once it drops below one second and loading has finished,
 * shows Loading, stops the video, destroys itself and loads scene index 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class autodestroy : MonoBehaviour
{
    public float time;
    public GameObject Loading;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        time -= Time.deltaTime;
        // The timer keeps falling below zero until UpdateXp reports that loading is complete.
        if (time < 1 && UpdateXp.Instance.LoadingDataCompleted == true)
        {
            Loading.SetActive(true);
            this.GetComponent<UnityEngine.Video.VideoPlayer>().enabled = false;
            Destroy(this.gameObject);
            SceneManager.LoadSceneAsync(1);
        }
    }
}
