using UnityEngine;
using UnityEngine.SceneManagement;

public class Sceneloader : MonoBehaviour
{



    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        //For Quit Game
        if (Input.GetKey(KeyCode.Escape))
        {                  
            // Escape is polled every frame and quits the app on the first frame it is held.
            Application.Quit();
        }
    }

    public void LoadGame()
    {
       // Loads by build index 1, so the game scene must stay at that slot in the build settings.
       SceneManager.LoadScene(1);
       
    }

}
