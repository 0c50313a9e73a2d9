using UnityEngine;

public class DeleteKey : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Runs every frame, so preferences saved while this object exists don't persist.
        PlayerPrefs.DeleteAll();
    }
}
